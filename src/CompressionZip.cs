/*
 * Packs files into a zip archive and extracts zip archives into the folder that holds them, using
 * SharpZipLib streams. Extraction can run on the calling thread, where errors are logged and
 * turned into false, or on a new thread that reports success through a callback. Each extracted
 * entry is resolved to a full path and skipped unless it lands inside the archive's folder.
 */
using System;
using System.Threading;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

public class CompressionZip
{
    private Thread thread;
    private OnAyncUncompressionResult _onResult;
    private bool _lower;
    private string _zipPath;

    public delegate void OnAyncUncompressionResult(bool success);

    public CompressionZip()
    {

    }

    /// <summary>
    /// Does nothing unless the target ends in .zip in any letter case and at least one file is
    /// given. Entries keep only their file names, so folders are flattened, and missing files are
    /// skipped.
    /// </summary>
    public void SyncCompression(string zipExportPath, string[] files)
    {
        //check  = zip
        if (!Path.GetExtension(zipExportPath).ToLower().Equals(".zip"))
        {
            return;
        }

        //change file path
        zipExportPath = zipExportPath.Replace('/', Path.DirectorySeparatorChar);

        //ckeck file exits
        if (files == null || files.Length <= 0)
        {
            return;
        }

        using (ZipOutputStream ot = new ZipOutputStream(File.Create(zipExportPath)))
        {
            // Level 9 is the strongest deflate setting.
            ot.SetLevel(9);
            byte[] bytes = new byte[4096];
            int size = files.Length;
            for (int i = 0; i < size; i++)
            {
                string filePath = files[i];

                //chek path exits
                if (!File.Exists(filePath))
                {
                    continue;
                }

                ZipEntry entry = new ZipEntry(Path.GetFileName(filePath));
                entry.DateTime = System.DateTime.Now;
                ot.PutNextEntry(entry);

                using (FileStream fs = File.OpenRead(filePath))
                {
                    int count;
                    do
                    {
                        // The last pass writes zero bytes, which ends the loop.
                        count = fs.Read(bytes, 0, bytes.Length);
                        ot.Write(bytes, 0, count);
                    }
                    while (count > 0);
                }
            }
            ot.Finish();
            ot.Close();
        }
    }
    /// <summary>
    /// 同步解压
    /// </summary>
    /// <param name="zipPath">文件路径</param>
    /// <param name="lower">是否将文件名小写</param>
    public bool SyncUncompression(string zipPath, bool lower = false)
    {
        try
        {
            return Uncompression(zipPath, lower);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
            return false;
        }
    }
    /// <summary>
    /// 异步解压
    /// </summary>
    /// <param name="zipPath">文件路径</param>
    /// <param name="onResult">异步回调Action<bool></param>
    /// <param name="lower">是否将文件名小写</param>
    public void AyncUncompression(string zipPath, OnAyncUncompressionResult onResult, bool lower = false)
    {
        // The worker reads its arguments from these fields, so a second call on the same instance
        // can replace them. onResult is called on the worker thread, not on the Unity main thread.
        _onResult = onResult;
        _lower = lower;
        _zipPath = zipPath;

        thread = new Thread(AyncRunning);
        thread.Start();
    }

    /// <summary>
    /// 解压缩
    /// </summary>
    private void AyncRunning()
    {
        bool success = Uncompression(_zipPath, _lower);

        if (_onResult != null)
        {
            _onResult(success);
        }
    }

    private bool Uncompression(string zipPath, bool lower)
    {
        // A missing archive returns false without logging; later exceptions are logged here and
        // also return false.
        if (!File.Exists(zipPath))
        {
            return false;
        }
        try
        {
            string zipDirPath = Path.GetDirectoryName(zipPath);
            using (ZipInputStream inStream = new ZipInputStream(File.OpenRead(zipPath)))
            {

                ZipEntry entry = null;
                while ((entry = inStream.GetNextEntry()) != null)
                {
                    string fileName = entry.Name;
                    string fileDir = Path.GetDirectoryName(fileName);
                    string Name = Path.GetFileName(fileName);
                    // Directory entries have an empty file name and are skipped; their folders are
                    // created when files inside them arrive.
                    if (string.IsNullOrEmpty(Name))
                    {
                        continue;
                    }
                    // Lowering applies to the whole entry path, folders included, while the
                    // archive's own folder keeps its case.
                    if (lower)
                    {
                        fileName = fileName.ToLower();
                        Name = Name.ToLower();
                        fileDir = fileDir.ToLower();
                    }

                    fileDir = zipDirPath + Path.DirectorySeparatorChar + fileDir;
                    fileName = zipDirPath + Path.DirectorySeparatorChar + fileName;
                    // An entry such as ../x.ab resolves above the archive folder and is skipped.
                    if (!IsInsideDirectory(zipDirPath, fileName))
                    {
                        continue;
                    }
                    if (fileDir.Length > 0 && !Directory.Exists(fileDir))
                    {
                        Directory.CreateDirectory(fileDir);
                    }

                    using (FileStream stream = File.Create(fileName))
                    {
                        int SIZE = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            SIZE = inStream.Read(data, 0, data.Length);
                            if (SIZE > 0)
                            {
                                stream.Write(data, 0, SIZE);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
            return false;
        }
        return true;
    }

    private static bool IsInsideDirectory(string baseDir, string path)
    {
        // The root always ends with a separator, so with base /data/ab a path under /data/abc
        // fails the prefix test; the comparison is ordinal and therefore case-sensitive.
        string root = Path.GetFullPath(baseDir + Path.DirectorySeparatorChar);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            root += Path.DirectorySeparatorChar;
        }
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }
}
