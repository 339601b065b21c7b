/*
 * Loads a bundle on the calling thread and passes each object listed in its LoadTable to the
 * callback, splitting each entry into a two-digit type code and an asset name. It then unloads the
 * bundle while keeping the loaded objects.
 */
using System;
using UnityEngine;
using AssetLoader;
public class SyncParseAssetbundle
{
	private SyncLoader loader = new SyncLoader();

	public void Load(AssetType type, string name, OnLoaderOneResource onAyncLoadOneResource)
	{
		byte[] bytes = this.loader.Load(type, name);
		if (bytes == null) {
			// A failed read is logged with its type and name, and no callback runs.
			Debug.LogError(type.ToString() + ",," + name);
			return;
		}
		AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(bytes);
		LoadTable table = ab.mainAsset as LoadTable;

		int count = table.names.Count;
		for (int i = 0; i < count; i ++ )
		{
			string assetname = table.names[i];
			AssetType t = (AssetType)(int.Parse(assetname.Substring(0, 2)));
			UnityEngine.Object obj = AssetBundleLoaderUnit.ToType(t, assetname.Substring(2), ab);
			onAyncLoadOneResource(t, obj.name, obj);
		}
		ab.Unload(false);
	}
}
