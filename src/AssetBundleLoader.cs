/*
 * Loads AssetBundles from in-memory bytes or from URLs, each on a coroutine of the scene's
 * AssetBundleLoader, and also loads a scene whose bundle comes from memory. Every path runs one
 * user callback per bundle and then unloads that bundle with Unload(false), so callers must take
 * what they need inside the callback. Queued loads keep their state in a QueueData that travels as
 * userData: DoQueueImpl starts the front item, and DoLoadingRsImpl dequeues it, runs its callback
 * and calls DoQueueImpl again until the queue is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Carries one queued load chain: the pending (bytes, callback) pairs and the Action run once the
/// chain has drained.
/// </summary>
public class QueueData
{
    public Action Callback;
    /// <summary>
    /// The front pair stays here while its bundle loads, and is dequeued only in DoLoadingRsImpl.
    /// </summary>
    public Queue<KeyValuePair<byte[], AssetBundleLoader.CallBackDel>> LoadQueue = new Queue<KeyValuePair<byte[], AssetBundleLoader.CallBackDel>>();
}
public class AssetBundleLoader :MonoBehaviour {

    private static AssetBundleLoader _instance;
    /// <summary>
    /// Looks up an existing AssetBundleLoader in the scene on first use and caches it, giving null
    /// if none exists; no instance is ever created here.
    /// </summary>
    public static AssetBundleLoader Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<AssetBundleLoader>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Builds the bundle from bytes and waits for the request to finish. callBack receives the
    /// bundle, which may be null if creation failed, and it is unloaded right after callBack
    /// returns.
    /// </summary>
    IEnumerator LoadAssetBundleImpl(byte[] buffer, CallBackDel callBack,object userData)
    {
        AssetBundleCreateRequest quest = AssetBundle.CreateFromMemory(buffer);
        yield return quest;
        CSDebug.Log("LoadAssetBundleImpl -> " + (quest.assetBundle != null ? quest.assetBundle.name : "null"));
        if (callBack != null)
        {
            callBack(quest.assetBundle,userData);
        }

        if (quest.assetBundle != null)
        {
            // Unload(false) frees the bundle itself but leaves objects already loaded from it
            // alive.
            quest.assetBundle.Unload(false);
        }
    }

    /// <summary>
    /// Fetches each URL in turn, hands each bundle to callBack and then unloads it. A failed URL
    /// only costs an extra frame, and finish runs once after all URLs.
    /// </summary>
    IEnumerator LoadAssetBundleBatchImpl(List<string> urls,CallBackDel callBack,object userData, CallBackFinish finish, object finishData)
    {
        foreach (var item in urls)
        {
            WWW source = new WWW(item);
            yield return source;
            if (!string.IsNullOrEmpty(source.error))
            {

                yield return null;
            }
            else
            {
                if (source.assetBundle != null)
                {
                    if (callBack != null)
                    {
                        callBack(source.assetBundle, userData);
                    }
                    source.assetBundle.Unload(false);
                }
            }
        }
     
        finish(urls,finishData);
    }
	
    /// <summary>
    /// The bundle is created first so that the scene it holds can be found by name, and it is kept
    /// loaded until the level load loop has ended.
    /// </summary>
    IEnumerator LoadLevelBundleImpl(byte[] buffer,string levelName, LoadingDel loadingCallBack, object userData,LoadingFinishDel finishCallBack = null,object finishData =null)
    {
        AssetBundleCreateRequest quest = AssetBundle.CreateFromMemory(buffer);
        yield return quest;

        AssetBundle bundle = quest.assetBundle;

        // A null operation skips both callbacks, so finishCallBack never runs and only the bundle
        // is unloaded.
        AsyncOperation async = GameRunningData.Instance.LoadLevelAsync(levelName);

        if (async != null)
        {
            // 不允许切换场景, 要等待100%
            async.allowSceneActivation = false;
            // With activation held back, isDone stays false until some code, such as
            // loadingCallBack, sets allowSceneActivation to true. loadingCallBack therefore runs
            // once at every end of frame until then.
            while (async.isDone == false)
            {
                if (loadingCallBack != null)
                {
                    loadingCallBack(async, userData);
                }
                yield return new WaitForEndOfFrame();
            }
            if (finishCallBack != null)
            {
                finishCallBack(async, finishData);
            }
        }
        if (bundle != null)
        {
            bundle.Unload(false);
        }
    }
    
    void LoadAssetBundle(byte[] buffer,CallBackDel callBack,object userData)
    {
        StartCoroutine(LoadAssetBundleImpl(buffer,callBack,userData));
    }

    void LoadAssetBundleBatch(List<string> urls,CallBackDel callBack,object userData,CallBackFinish finish, object finishData)
    {
        StartCoroutine(LoadAssetBundleBatchImpl(urls,callBack,userData,  finish,  finishData));
    }


    /// <summary>
    /// Starts the coroutine on the scene's Instance rather than on this object, so it keeps running
    /// even if this component is disabled.
    /// </summary>
    public void LoadRs(byte[] buffer,CallBackDel callBack,object userData = null)
    {
        Instance.LoadAssetBundle(buffer,callBack,userData);
    }

    public void LoadBatchRs(List<string> urls,CallBackDel callBack,object userData, CallBackFinish finish, object finishData)
    {
        Instance.LoadAssetBundleBatch(urls, callBack,userData, finish, finishData);
    }

    public void LoadLevel(byte[] buffer, string levelName, LoadingDel loadingCallBack, object userData,LoadingFinishDel finishCallBack,object finishData)
    {
        LoadAssetBundleLevel(buffer,levelName,loadingCallBack,userData,finishCallBack,finishData);
    }

	/// <summary>
	/// The bytes are already in memory, so Data, Persistent and Streaming all take the same route;
	/// any other type only logs.
	/// </summary>
	public void LoadRsByType(SourceType type,byte[] buffer, CallBackDel callBack, object userData)
	{
        switch (type)
        {
            case SourceType.Data:
            case SourceType.Persistent:
            case SourceType.Streaming:
                LoadRs(buffer, callBack, userData);
                break;
            default:
                Debug.Log("Empty.....");
                break;
        }
	}

    /// <summary>
    /// Builds one path per asset under the base folder of the chosen source, for example
    /// persistentDataPath plus "a/b.unity3d". An unknown type logs, and finish never runs.
    /// </summary>
    public void LoadBatchRsByType(SourceType type, List<string> assetpaths, CallBackDel callBack, object userData, CallBackFinish finish, object finishData)
    {
        List<string> urls = new List<string>();   
        switch (type)
        {
            case SourceType.Data:
                foreach (var item in assetpaths)
                {
                    urls.Add(PathTool.Path2Url(Application.dataPath, item));
                }
	            LoadBatchRs(urls,callBack,userData, finish,finishData);
                break;
            case SourceType.Persistent:
                foreach (var item in assetpaths)
                {
                    urls.Add(PathTool.Path2Url(Application.persistentDataPath, item));
                }
                LoadBatchRs(urls, callBack, userData, finish, finishData);
                break;
            case SourceType.Streaming:
                foreach (var item in assetpaths)
                {
                    urls.Add(PathTool.Path2Url(Application.streamingAssetsPath, item));
                }
                LoadBatchRs(urls, callBack, userData, finish, finishData);
                break;
            default:
                Debug.Log("Empty.....");
                break;
        }
    }

    void LoadAssetBundleLevel(byte[] buffer, string levelName, LoadingDel loadingCallBack, object userData, LoadingFinishDel finishCallBack, object finishData)
    {
        StartCoroutine(LoadLevelBundleImpl(buffer, levelName, loadingCallBack, userData, finishCallBack, finishData));
    }

    #region 队列加载

    /// <summary>
    /// Copies the caller's queue, so the caller's own queue is not drained. An empty queue calls
    /// finishCallBack at once, before this method returns.
    /// </summary>
    public void LoadQueue(Queue<KeyValuePair<byte[], CallBackDel>> queue,Action finishCallBack)
    { 
        QueueData qdata = new QueueData();
        qdata.Callback = finishCallBack;
        foreach (var item in queue)
        {
            qdata.LoadQueue.Enqueue(item);
        }
        DoQueueImpl(qdata);
    }

    /// <summary>
    /// Loads only the front item and passes qdata as userData, so exactly one bundle of the chain
    /// is loading at any time.
    /// </summary>
    void DoQueueImpl(QueueData qdata)
    {
        if (qdata.LoadQueue.Count > 0)
        {
            var buffData = qdata.LoadQueue.Peek();
            LoadRs(buffData.Key, DoLoadingRsImpl,qdata);
        }
        else
        {
            if (qdata.Callback != null)
            {
                qdata.Callback();
            }
        }
    }

    /// <summary>
    /// Runs when the front bundle has loaded. It removes that item, hands the bundle to the item's
    /// callback, then starts the next item. The previous bundle is unloaded only after this
    /// returns, so for a short time two bundles are alive.
    /// </summary>
    void DoLoadingRsImpl(AssetBundle bundle, object userdata)
    {
        QueueData qdata = (userdata as QueueData);
        if (qdata.LoadQueue.Count > 0)
        {
            var buffData = qdata.LoadQueue.Dequeue();
            if (buffData.Value != null)
            {
                // The item's callback receives the whole (bytes, callback) pair as userData, not
                // the caller's data.
                buffData.Value(bundle, buffData);
            }
            DoQueueImpl(qdata);
        }
        else
        {
            if (qdata.Callback != null)
            {
                qdata.Callback();
            }
        }
    }
    #endregion

    #region 回调Delegate
    /// <summary>
    /// source may be null when LoadAssetBundleImpl fails to build a bundle; the batch path calls
    /// this only for non-null bundles.
    /// </summary>
    public delegate void CallBackDel(AssetBundle source, object userData);
    public delegate void CallBackFinish(List<string> urls,object finishData);


    /// <summary>
    /// Called each frame while the level operation is not done; it is the place to read progress
    /// and to allow scene activation.
    /// </summary>
    public delegate void LoadingDel(AsyncOperation asyn, object finishData);
    public delegate void LoadingFinishDel(AsyncOperation asyn, object finishData);
    #endregion
}
