/*
 * Reads a bundle's bytes on the calling thread, preferring the persistent folder over streaming
 * assets, and strips the four-byte header in either case.
 */
using System;
using System.IO;
using UnityEngine;

public class SyncLoader
{
    /// <summary>
    /// PersistentAssetPath->StreamingAssetsPath
    /// </summary>
    public byte[] Load(AssetType type, string name)
    {
        string wwwpath = AssetBundleLoaderUnit.GetPersistentAssetPath(name, type);
        
        if (File.Exists(wwwpath))
        {
            byte[] bytes = SyncReader(wwwpath);
            AssetBundleLoaderUnit.DeCrypt(ref bytes);
            return bytes;
        }

        // For language assets, this path uses the default language.
        wwwpath = AssetBundleLoaderUnit.GetStreamingAssetsPath(name, type);
        WWW w = new WWW(wwwpath);
        // Spins until the download finishes, blocking the calling thread the whole time.
        while (!w.isDone) { }
        if (!string.IsNullOrEmpty(w.error))
        {
            Debug.Log("WWW Download Error>> " + w.error);
            return null;
        }

        byte[] buffer = w.bytes;
        w.Dispose();
        AssetBundleLoaderUnit.DeCrypt(ref buffer);
        return buffer;
    }

    public byte[] SyncReader(string fielPath)
    {
        fielPath = fielPath.Replace('/', Path.DirectorySeparatorChar);
        byte[] bytes = null;
        if (!File.Exists(fielPath))
        {
            // A missing file throws rather than returning null; Load checks that the file exists
            // before calling this.
            throw new System.ArgumentNullException(string.Format("Not Found file : {0}", fielPath));
        }
        using (FileStream fs = File.OpenRead(fielPath))
        {
            bytes = new byte[fs.Length];
            fs.Read(bytes, 0, bytes.Length);
            fs.Close();
        }
        return bytes;
    }
}
