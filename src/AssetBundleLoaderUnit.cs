/*
 * Builds asset bundle file paths and loads typed objects out of an opened bundle. Paths use one of
 * two roots, the persistent data folder or the streaming assets folder, followed by the platform
 * prefix, the lowercase type name, the bundle name and an extension. A short fixed list of
 * language assets is matched through LanAsset equality, and bundles on that list resolve under a
 * per-language folder inside streaming assets. The LanAsset probes used for these lookups come
 * from a static pool that keeps at most ten instances, and each probe goes back to the pool after
 * its check.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using AssetLoader;

public class AssetBundleLoaderUnit
{
	public class LanAsset {
		public int ID;
		public string name;
		public AssetType type;
		public LanAsset(int id, AssetType type, string name)
		{
			this.ID = id;
			this.type = type;
			this.name = name;
		}


		/// <summary>
		/// Two LanAssets are equal when both type and name match, or otherwise when their IDs
		/// match, so a probe can be found by ID alone or by type and name alone.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is LanAsset)
			{
				LanAsset l = (LanAsset)obj;
				if (l.type == type && l.name == name)
				{
					return true;
				}

				return l.ID == ID;
			}
			return false;
		}
	}

	static private List<LanAsset> LanAssets;
	/// <summary>Lan Id
	/// </summary>
	static AssetBundleLoaderUnit()
	{
		List<LanAsset> l = new List<LanAsset>();
		l.Add(new LanAsset(310004, AssetType.GAMEOBJECT, "icon"));
		l.Add(new LanAsset(310005, AssetType.GAMEOBJECT, "mult"));
		l.Add(new LanAsset(200003, AssetType.SCRIPT, "xmlscriptbale"));
		l.Add(new LanAsset(100001, AssetType.FONT, "localfont"));
		LanAssets = l;
	}

    /// <summary>
    /// Shared by New and Release; New reuses a pooled instance when one exists and Release drops
    /// the instance once ten are held.
    /// </summary>
    static private Stack<LanAsset> p = new Stack<LanAsset>();
	static public LanAsset New( int id, AssetType type, string name) {
		if (p.Count > 0) {
			LanAsset l =  p.Pop();
			l.ID = id;
			l.type = type;
			l.name = name;
			return l;
		}
		return new LanAsset( id, type, name);
	}

	static public void Release(LanAsset la) {
		if (p.Count < 10) {
			p.Push(la);
		}
	}
	/// <summary>Lan Id 
	/// </summary>
	static public bool IsLanAsset(int id)
	{
		// The probe has type NONE and an empty name, so it can match a list entry only through its
		// ID; 310004, for example, matches the icon entry.
		LanAsset l = New(id, AssetType.NONE, string.Empty);
		bool focas = IsLanAsset(l);
		Release(l);
		return focas;
	}

    static public bool IsLanAsset(LanAsset item)
	{
        return LanAssets.Contains(item);
	}




	static public string GetAssetPathDir(string type)
	{
        return string.Format("{0}/{1}{2}", PathTool.persistentDataPath, PathTool.Platform, type.ToString().ToLower());
	}
    static public string GetPersistentAssetPath(string name, AssetType type, string expansion = "ab")
	{
        string t = type.ToString().ToLower();
		return string.Format("{0}/{1}{2}/{3}.{4}", PathTool.persistentDataPath, PathTool.Platform, t, name, expansion);
	}

    static public string GetStreamingAssetsPath(string name, AssetType type, string expansion = "ab")
    {
        return AssetBundleLoaderUnit.GetStreamingAssetsPath(name, type, LanguageManager.DefaultLanguage, expansion);
    }

	/// <summary>Get StreamingAssets below file path permission current language.
	/// </summary>
	static public string GetStreamingAssetsPath(string name, AssetType type, Language language, string expansion = "ab")
	{
		// ID 0 matches none of the listed IDs, so this probe is found only when both type and name
		// match, as with FONT and localfont.
		LanAsset lanAsset = New(0, type, name);
		string fileName = null;
        string t = type.ToString().ToLower();

		if (!IsLanAsset(lanAsset))
		{
			Release(lanAsset);
			fileName = String.Format("{0}/{1}{2}/{3}.{4}", PathTool.streamingAssetsPath, 
			                                               PathTool.Platform, 
                                                           t, name, expansion);         
			return fileName;
		}
		
		// For example, localfont with FONT becomes <streaming>/<Platform>languagepackage/<language
		// in lower case>/font/localfont.ab.
		fileName = String.Format("{0}/{1}{2}/{3}/{4}/{5}.{6}", PathTool.streamingAssetsPath,
		                                                       PathTool.Platform, 
		                                                       "languagepackage",
                                                               language.ToString().ToLower(), 
			                                                   t, name, expansion);
		Release(lanAsset);
		return fileName;
	}


    static public string GetPersistentAssetDir()
    {
        return string.Format("{0}/{1}", PathTool.persistentDataPath, PathTool.Platform);
    }

	static public void Crypt(ref byte[] bytes)
	{
	}
    /// <summary>解密
    /// </summary>
	static public void DeCrypt(ref byte[] bytes)
	{
		// Drops the first four bytes by shifting the rest down and shrinking the array, so 10
		// bytes become 6; an array shorter than four bytes makes newSize negative and the copy
		// throws.
		int newSize = bytes.Length - 4;
		Array.Copy(bytes, 4, bytes, 0, newSize);
		Array.Resize<byte>(ref bytes, newSize);
	}


	static public UnityEngine.Object ToType(AssetType type, string name, AssetBundle ab)
	{
		// MATERIAL loads as Texture, and any type not listed here loads as a plain Object.
		switch (type)
		{
		case AssetType.FONT:
			return ab.Load(name, typeof(Font));
		case AssetType.SCRIPT:
			return ab.Load(name, typeof(ScriptableObject));
		case AssetType.GAMEOBJECT:
			return ab.Load(name, typeof(GameObject));
		case AssetType.MATERIAL:
			return ab.Load(name, typeof(Texture));
		default:
			return ab.Load(name, typeof(UnityEngine.Object));
		}
	}

	static public AssetBundleRequest ToTypeAync(AssetType type, string name, AssetBundle ab)
	{
		// Uses the same type mapping as ToType but returns the pending request instead of the
		// object.
		switch (type)
		{
		case AssetType.FONT:
			return ab.LoadAsync(name, typeof(Font));
		case AssetType.SCRIPT:
			return ab.LoadAsync(name, typeof(ScriptableObject));
		case AssetType.GAMEOBJECT:
			return ab.LoadAsync(name, typeof(GameObject));
		case AssetType.MATERIAL:
			return ab.LoadAsync(name, typeof(Texture));
		default:
			return ab.LoadAsync(name, typeof(UnityEngine.Object));
		}
	}
}
