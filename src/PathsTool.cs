/*
 * Builds full paths from a base folder and a relative asset path, always returning forward
 * slashes. Path2UrlByType chooses Unity's data, streaming assets or persistent data folder by
 * SourceType and passes it to AssetPath2FullPath. Path2Url makes the same call with a parent
 * folder the caller supplies. CreateFileDir makes sure a file's folder exists, which
 * MemoryTools.WriteFile relies on.
 */
using UnityEngine;

using System.IO;
using System;

public class PathsTool
{
    public const string AssetBundlePath = "AssetBundle/";
    public const string EffectPath = "Effect/";
    public const string ModelPath = "Model/";
    public const string MaterialsPath = "Material/";

    public static string Platform = "Android/";
    
    public static string AssetPath2FullPath(string parent, string assetPath)
    {
        string resultPath = string.Empty;
        // Path.Combine returns the second path alone when that path is rooted, so one leading
        // slash or backslash is removed to keep parent, e.g. "C:\data" with "/Model/a.ab" gives
        // "C:/data/Model/a.ab".
        if (assetPath.StartsWith("\\") || assetPath.StartsWith("/"))
            assetPath = assetPath.Substring(1);

        resultPath = Path.Combine(parent, assetPath);
        resultPath = resultPath.Replace('\\', '/');
        return resultPath;
    }

    public static string Path2Url(string parent, string assetPath)
    {
        return AssetPath2FullPath(parent, assetPath);
    }
    /// <summary>
    /// 通过资源路径转换成对应的url路径
    /// </summary>
    /// <param name="type">资源类型</param>
    /// <param name="assetPath">资源路径</param>
    /// <returns></returns>
    public static string Path2UrlByType(SourceType type, string assetPath)
    {
        string resultPath = string.Empty;
        switch (type)
        {
            case SourceType.Data:
                resultPath = AssetPath2FullPath(Application.dataPath, assetPath);
                break;
            case SourceType.Streaming:
                resultPath = AssetPath2FullPath(Application.streamingAssetsPath, assetPath);
                break;
            case SourceType.Persistent:
                resultPath = AssetPath2FullPath(Application.persistentDataPath, assetPath);
                break;
            // A SourceType value not listed above returns an empty string.
            default:
                break;
        }
        return resultPath;
    }

    public static void CreateFileDir(string path)
    {
        // Cuts at whichever comes last, '/' or the platform separator, so "Cache/Android/a.txt"
        // yields "Cache/Android".
        string sourceDir = path.Substring(0, Math.Max(path.LastIndexOf('/'), path.LastIndexOf(Path.DirectorySeparatorChar)));//存储文件的目录；
        if (!Directory.Exists(sourceDir))
            Directory.CreateDirectory(sourceDir);
    }
}
