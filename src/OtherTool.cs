/**
 * 其它工具类
 * */
using UnityEngine;
using System.IO;

public sealed class OtherTool
{
	public OtherTool ()
	{
	}
		
	public static string GetAssetPathEditor ()
	{
		// Application.dataPath, then "/StreamingAssets/", then PathTool.Platform.
		return (Application.dataPath + "/StreamingAssets/" + PathTool.Platform);
	}
	
	public static void CreateHotResourceDir(string dirRoot)
	{
		// Makes one folder per AssetType member, named in lower case and appended directly to
		// dirRoot, so dirRoot needs its own trailing separator. Folders that already exist are
		// left alone.
		System.Array arrTypes = System.Enum.GetValues(typeof(AssetType));
		for (int i = 0; i < arrTypes.Length; i ++)
		{
			string path = dirRoot + arrTypes.GetValue(i).ToString().ToLower();
			path = path.Replace('/', Path.DirectorySeparatorChar);
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
		}
	}
}
