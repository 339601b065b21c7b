/*
 * Keeps loaded Unity objects in memory, keyed first by asset type and then by name, and hands them
 * out through one lazily created shared instance. On a miss, LoadAsset loads the bundle of that
 * name through the sync parser on the calling thread, whose default per-object callback stores
 * every object of the bundle in the cache, and then retries the lookup. Asynchronous group loads
 * go through the async parser and land in the same cache. A second map holds objects that the
 * clear methods leave alone, and a third map keeps UI atlases by name. Asset and AssetItem carry
 * one bundle's data and build its file paths.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AssetCache: Interface.IClear {
	private static AssetCache mInst;

	public AssetCache() {
		atlas = new Dictionary<string, UIAtlas>();
		cache = new Dictionary<AssetType, Dictionary<string, UnityEngine.Object>>();
		notUnloadCache = new Dictionary<AssetType, Dictionary<string, UnityEngine.Object>>();
		BulletHoles = new Dictionary<string, Sprite>();
	}
	public static AssetCache Inst {
		get {
			if(mInst == null)//lazy initialize
			{
				mInst = new AssetCache();
			}
			return mInst;
		}
	}

	/// <summary>
	/// Emptied by Clear, GotoBattle and the ClearBy methods; notUnloadCache below is emptied by
	/// none of them, and LoadAsset looks there first.
	/// </summary>
	private Dictionary<AssetType, Dictionary<string, UnityEngine.Object>> cache;
	public Dictionary<AssetType, Dictionary<string, UnityEngine.Object>> Cache { get { return this.cache; } }
	private Dictionary<AssetType, Dictionary<string, UnityEngine.Object>> notUnloadCache;

	private long _time;

	public Dictionary<string, Sprite> BulletHoles;// key=name, value=sprite
	public SyncParseAssetbundle sync = new SyncParseAssetbundle();
	public AyncParseAssetbundle aync = new AyncParseAssetbundle();
	private AssetLoader.ResourceLoad reload = new AssetLoader.ResourceLoad(); 
	private Dictionary<string, UIAtlas> atlas = null; // CACHE FOR IMAGE ASSET

	/// <summary>
	/// Group names already passed to LoadAssetByGroup; each name is loaded once until GotoBattle
	/// empties this list.
	/// </summary>
	private List<string> loadedgroup = new List<string>();

	public bool IsContanier(AssetType type, string name) {
		if(this.cache.ContainsKey(type) && this.cache[type].ContainsKey(name)) {
			return true;
		}

		if(this.notUnloadCache.ContainsKey(type) && this.notUnloadCache[type].ContainsKey(name)) {
			return true;
		}
		return false;
	}

	private void InitBulletHole()
	{
			// Keys every sprite under the Resources folder for the lowercase BULLET prefab type by
			// its sprite name, so a later sprite overwrites an earlier one that has the same name.
			Sprite[] sprites = Resources.LoadAll<Sprite>("Prefabs/"+Pool.PrefabType.BULLET.ToString().ToLower()+"/"+"brick_hammer");
			BulletHoles = new Dictionary<string, Sprite>();
			for (int i = 0; i < sprites.Length; i++)
			{
				BulletHoles[sprites[i].name] = sprites[i];
			}
	}
	public void AddUIAtlas(string name, UIAtlas atlas) {
		if(!this.atlas.ContainsKey(name)) {
			this.atlas.Add(name, atlas);
		}else {
			this.atlas[name] = null;
			this.atlas[name] = atlas;
		}
	}

	public void RemoveAtlas(string name) {
		if (this.atlas.ContainsKey(name))
		{
			this.atlas.Remove(name);
		}
	}

	public UIAtlas GetUIAtlasByName(string name) {
		if(this.atlas.ContainsKey(name)) {
			return this.atlas[name];
		}
		return null;
	}
	
	/// <summary>
	/// The group name is used as the bundle name, so all objects listed in that bundle get cached;
	/// a group already recorded here is skipped even if its objects have since been cleared.
	/// </summary>
	public void LoadAssetByGroup(AssetType type, string groupName) {
		if (!loadedgroup.Contains(groupName))
		{
			loadedgroup.Add(groupName);
			this.LoadAsset(type, groupName);
		}
	}
	
	public void AyncLoadAssetByGroup(AssetType type, string groupName) {
		this.AyncLoadAssetByGroup(type, groupName, new OnAyncLoaderOneResource(this.onAyncLoaderOneResource));
	}
	public void AyncLoadAssetByGroup(AssetType type, string groupName, OnAyncLoaderOneResource onAyncLoadOneResource) {
		if(string.IsNullOrEmpty(groupName)) {
			return;
		}
		this.aync.Load(type, groupName, onAyncLoadOneResource);
	}
	
	public UnityEngine.Object LoadAsset(AssetType type, string name) {
		return LoadAsset(type, name, new OnLoaderOneResource(onLoaderOneResource));
	}
	/// <summary>
	/// The lookup order is notUnloadCache, then cache, then a load on the calling thread. A custom
	/// callback that does not store into cache leaves the second lookup empty, and the method
	/// returns null.
	/// </summary>
	public UnityEngine.Object LoadAsset(AssetType type, string name, OnLoaderOneResource onAyncLoadOneResource) {

		if(name == null || name == string.Empty) {
			return null;
		}

		this._time = DateTime.UtcNow.Ticks;
		
		if(!string.IsNullOrEmpty(name)) {


			#region 从notUnloadCache取得
			if(this.notUnloadCache.ContainsKey(type) && this.notUnloadCache[type].ContainsKey(name)) {
				return this.notUnloadCache[type][name];
			}
			#endregion

			if(!this.cache.ContainsKey(type)) {
				this.cache.Add(type, new Dictionary<string, UnityEngine.Object>());
			}
			
			if(!this.cache[type].ContainsKey(name)) {
				this.sync.Load(type, name, onAyncLoadOneResource);
			}
			
			// Bundle callbacks store objects under their own object names, so this hit needs an
			// object in the bundle whose name equals the requested name.
			if(this.cache[type].ContainsKey(name)) {
				return this.cache[type][name];
			}
		}
		return null;
	}
	
	private void onAyncLoaderOneResource(AssetType type, string name, UnityEngine.Object obj, float progress) {
		this.onLoaderOneResource(type, name, obj);
	}

	public void onLoaderOneResource(AssetType type, string name, UnityEngine.Object obj) {
		if(!this.cache.ContainsKey(type)) {
			this.cache.Add(type, new Dictionary<string, UnityEngine.Object>());
		}
		
		if(this.cache[type].ContainsKey(name)) {
			this.cache[type][name] = obj;
		}else {
			this.cache[type].Add(name, obj);
		}

	}

	public void onLoaderOneResourceAndNotUnload(AssetType type, string name, UnityEngine.Object obj) {
		if (!this.notUnloadCache.ContainsKey(type))
		{
			this.notUnloadCache.Add(type, new Dictionary<string, UnityEngine.Object>());
		}

		if (this.notUnloadCache[type].ContainsKey(name))
		{
			this.notUnloadCache[type][name] = obj;
		}
		else
		{
			this.notUnloadCache[type].Add(name, obj);
		}
	}

	public void AddToNotUnloadCache(AssetType type, string name, UnityEngine.Object obj)
	{
		this.onLoaderOneResourceAndNotUnload(type, name, obj);
	}

	public void ClearByType(AssetType type) {
		if(this.cache.ContainsKey(type)) {
			this.cache[type].Clear();
		}
	}
	
	public void ClearByName(AssetType type, string name) {
		if(this.cache.ContainsKey(type) && this.cache[type].ContainsKey(name)) {
			this.cache[type].Remove(name);
		}
	}

	public Dictionary<string, UnityEngine.Object> GetAssetDic(AssetType type) {
		if(this.cache.ContainsKey(type)) {
			return this.cache[type];
		}
		return null;
	}


	/// <summary>
	/// Empties bullet hole sprites, recorded groups, the AssetUse dictionary and the main cache,
	/// then asks Unity to drop unused assets and runs a full collection; notUnloadCache and atlases
	/// stay.
	/// </summary>
	public void GotoBattle() {
		this.BulletHoles.Clear();
		this.loadedgroup.Clear();
		AssetLoader.AssetUse.ClearDic();
		this.cache.Clear();
		AssetLoader.Asset.UnloadUnusedAssets();
		AssetLoader.Asset.GC();
	}

	/// <summary>
	/// Drops only the main cache and the atlases. Because recorded groups stay, LoadAssetByGroup
	/// will not reload a group that was cleared here.
	/// </summary>
	public void Clear() {
		this.cache.Clear();
		this.atlas.Clear();

		AssetLoader.Asset.UnloadUnusedAssets();
		AssetLoader.Asset.GC();
	}
	
	/// <summary>
	/// Reports the entry counts of both maps for one type, showing null for a type that has no map
	/// yet.
	/// </summary>
	public string ToString(AssetType type) {
		return string.Format("[AssetCache:cache:{0}, precache:{1}]"
		                     ,(this.cache.ContainsKey(type)?this.cache[type].Count.ToString():"null")
		                     ,(this.notUnloadCache.ContainsKey(type)?this.notUnloadCache[type].Count.ToString():"null"));
	}
}


namespace AssetLoader {
	public class Asset {

		public int id;
		public string name;
		public AssetType type;
		public AssetBundle ab;
		public byte[] buffer;
		public Callback<Asset> onAsyncLoader;
		public bool Unload = true;

		public Asset() {
		}

		/// <summary>
		/// Uses integer division of what is left after removing the type times 10000; for example,
		/// id 25300 with a type value of 2 gives 5300 / 1000 = 5.
		/// </summary>
		public int subid {
			get { return (this.id - (int)this.type * 10000) / 1000; }
		}

		/// <summary>
		/// The callback runs while the bundle is still open so it can load from it. After that,
		/// when Unload is set, the bundle is unloaded with its loaded objects kept and all
		/// references are dropped; the method returns true in every case.
		/// </summary>
		public bool Build() {
			this.ab = AssetBundle.CreateFromMemoryImmediate(this.buffer);
			this.buffer = null;
			if(this.onAsyncLoader != null) {
				this.onAsyncLoader.Invoke(this);
			}
			if(this.Unload) {
				this.ab.Unload(false);
				this.Clear();
			}
			return true;
		}

		public void Clear() {
			this.buffer = null;
			this.onAsyncLoader = null;
			this.ab = null;
		}

		public static void UnloadUnusedAssets() {
			Resources.UnloadUnusedAssets();
		}

		public static void GC() {
			System.GC.Collect();
		}
	}

	public class AssetItem {

		private string mPath = null;
		public int id;
		public string name = null;
		public AssetType type = AssetType.NONE;
		public Callback<Asset> onCallback;
		public bool unload = true; // return asset unload bundle.

		public AssetItem() {
			this.type = AssetType.NONE;
		}
		
		public AssetItem(string name, AssetType type) {
			this.name = name;
			this.type = type;
		}

		public string path {
			get { return GetAssetPath(this.name, this.type); }
		}


		/// <summary>
		/// Gives the same result as GetAssetPath; for example, name hero with GAMEOBJECT gives
		/// &lt;persistent&gt;/&lt;Platform&gt;gameobject/hero.ab.
		/// </summary>
		public static string GetPersistentAssetPath(string name, AssetType type)
		{
			return string.Format("{0}/{1}{2}/{3}.{4}", PathTool.persistentDataPath, PathTool.Platform, type.ToString().ToLower(), name, "ab");
		}


		public static string GetAssetPath(string name, AssetType type)
		{
			return string.Format("{0}/{1}{2}/{3}.{4}", PathTool.persistentDataPath, PathTool.Platform, type.ToString().ToLower(), name, "ab");
		}

		public static string GetAssetPathDir(string type)
		{
			return string.Format("{0}/{1}{2}", PathTool.persistentDataPath, PathTool.Platform, type.ToString().ToLower());
		}
		public static string GetAssetPathDir(AssetType type)
		{
			return string.Format("{0}/{1}{2}", PathTool.persistentDataPath, PathTool.Platform, type.ToString().ToLower());
		}

		public static string GetStreamingAssetsPath(string name, AssetType type)
		{
			return string.Format("{0}/{1}{2}/{3}.{4}", PathTool.streamingAssetsPath, PathTool.Platform, type.ToString().ToLower(), name, "ab");
		}
	}
}
