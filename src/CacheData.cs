/*
 * Static string-keyed caches for atlases, models, text assets, materials and textures, shared
 * process-wide; nothing in this type fills or clears them.
 */
using UnityEngine;
using System.Collections.Generic;

//缓存数据类型
public class CacheData{

	public static Dictionary<string,UIAtlas> Atlas_Dic=new Dictionary<string, UIAtlas>();
	public static Dictionary<string,UnityEngine.GameObject> Model_Dic=new Dictionary<string,UnityEngine.GameObject>();
	public static Dictionary<string,TextAsset> Data_Dic=new Dictionary<string,TextAsset>();
	public static Dictionary<string,Material> Material_Dic = new Dictionary<string, Material>();
	public static Dictionary<string,Texture> Texture_Dic = new Dictionary<string, Texture>();
}
