/*
 * Turns bytes read by AyncLoader into bundles and passes each listed object to the caller's
 * callback. Finished reads are queued, and one coroutine works through the queue, opening each
 * bundle asynchronously and reading its LoadTable main asset.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssetLoader;

public class AyncParseAssetbundle
{
	public MonoBehaviour _mono;

	private AyncLoader loader;
	
	public AyncParseAssetbundle()
	{
		this._mono = __MonoEvent.Inst.GetComponent<AyncLoaderMonoBehaviour>();
		if (this._mono == null)
		{
			this._mono = __MonoEvent.Inst.gameObject.AddComponent<AyncLoaderMonoBehaviour>();
		}
		_running = false;
		this.loader = new AyncLoader(this._mono);
	}



	public void Load(AssetType type, string name, OnAyncLoaderOneResource onAyncLoadOneResource)
	{
		this.loader.Load(type, name, this.OnAyncCallback, onAyncLoadOneResource);
	}


    private Queue<AyncLoader.Aync> q = new Queue<AyncLoader.Aync>();
    private void OnAyncCallback(AyncLoader.Aync aync)
    {
        q.Enqueue(aync);
        if (!_running)
        {
            this._mono.StartCoroutine(FixedUpdateParseAssetbundle());
        }
    }
    private bool _running = false;
    private int parsecount = 0;
    private IEnumerator FixedUpdateParseAssetbundle()
    {
        _running = true;
        while (q.Count > 0)
        {
            AyncLoader.Aync aync = q.Dequeue();

            if (aync.bytes == null)
            {
                // A failed read reports type NONE, a message in place of the name, a null object
                // and progress 1.
                aync.onAyncLoadOneResource(AssetType.NONE, "load asset error <Check resources exists// >", null, 1);
            }
            else
            {
                AssetBundleCreateRequest aabcr = AssetBundle.CreateFromMemory(aync.bytes);

                yield return aabcr;

                AssetBundle ab = aabcr.assetBundle;
                if (ab == null)
                {
                    aync.onAyncLoadOneResource(AssetType.NONE, "load asset error <invalid assetbundle>", null, 1);
                    aync.Unload();
                    continue;
                }
                LoadTable table = ab.mainAsset as LoadTable;
                int count = table.names.Count;
                for (int i = 0; i < count; i++ )
                {
                    ++parsecount;
                    string assetname = table.names[i];
                    // The first two characters of each entry are the numeric type code and the
                    // rest is the asset name, so an entry 05hero loads hero as type 5.
                    AssetType t = (AssetType)(int.Parse(assetname.Substring(0, 2)));
                    UnityEngine.Object obj = AssetBundleLoaderUnit.ToType(t, assetname.Substring(2), ab);
                    // The bundle is unloaded after its last object is loaded but before that
                    // object's callback runs; objects already loaded stay usable.
                    if (i == count - 1)
                    {
                        ab.Unload(false);
                    }
                    aync.onAyncLoadOneResource(t, obj.name, obj, (i + 1f) / count);
                    // parsecount spans all bundles, so the coroutine waits one fixed update after
                    // the 1st, 7th, 13th and later parsed objects; progress is (i + 1) / count,
                    // which gives 0.25 through 1 for four entries.
                    if (parsecount % 6 == 1)
                    {
                        yield return AyncLoader.waitForFixedUpdate;
                    }
                }
            }
            aync.Unload();
        }
        _running = false;
    }
}
