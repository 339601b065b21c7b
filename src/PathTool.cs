/*
 * Builds file paths for assets by joining a base folder from Application with a relative asset
 * path and normalizing separators to '/'. Init copies the three Application folders into static
 * fields, while Path2UrlByType reads Application directly at each call.
 */
using System.IO;
using UnityEngine;

public class PathTool
{
    public const string AssetBundlePath = "AssetBundle/";
    public const string EffectPath = "Effect/";
    public const string ModelPath = "Model/";
    public const string MaterialsPath = "Material/";

    /// <summary>
    /// These stay null until Init has been called.
    /// </summary>
    public static string dataPath;
    public static string persistentDataPath;
    public static string streamingAssetsPath;

    public PathTool()
    {
    }

    public static string Platform = "Android/";
    public static void Init()
    {
        streamingAssetsPath = Application.streamingAssetsPath;
        persistentDataPath = Application.persistentDataPath;
        dataPath = Application.dataPath;
    }

    public static string AssetPath2FullPath(string parent, string assetPath)
    {
        string p = string.Empty;
        // Path.Combine returns the second argument alone if it is rooted, so one leading slash or
        // backslash is removed first. For example, "C:\\Game" and "/a\\b.ab" give
        // "C:/Game/a/b.ab".
        if (assetPath.StartsWith("\\") || assetPath.StartsWith("/"))
        {
            assetPath = assetPath.Substring(1);
        }
        p = Path.Combine(parent, assetPath);
        p = p.Replace('\\', '/');
        return p;
    }
   
	/// <summary>
	/// Gives the same string as AssetPath2FullPath, with no URL scheme added.
	/// </summary>
	public static string Path2Url(string parent, string assetPath)
	{
		return AssetPath2FullPath(parent, assetPath);
	}

    public static string Path2UrlByType(SourceType type, string assetPath)
    {
        string url = string.Empty;
        switch (type)
        {
            case SourceType.Data:
                url = AssetPath2FullPath(Application.dataPath, assetPath);
                break;
            case SourceType.Streaming:
                url = AssetPath2FullPath(Application.streamingAssetsPath, assetPath);
                break;
            case SourceType.Persistent:
                url = AssetPath2FullPath(Application.persistentDataPath, assetPath);
                break;
            // Any other type leaves the result as an empty string.
            default:
                break;
        }
        return url;
    }

}
