/*
 * Reads asset bundle files into memory on a worker thread, then on the main thread passes the
 * bytes to AssetBundleLoader and caches the resulting atlases, models, materials and textures in
 * CacheData. Construction starts the worker at once; it fills Bytes_Dic and sets doRes as its last
 * step. The owner must keep calling Update on the main thread, and the first call after that runs
 * DoResource, which empties LoadPathList into a queue of byte arrays and callbacks. Each callback
 * drops its bytes from Bytes_Dic, and FinishRs clears the dictionary and broadcasts EndLoad with
 * this loader.
 */
using Broadcast;
using Photon;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// Names one bundle by its type folder and its relative path without extension, plus the root
/// searched first; the loader may switch Type to Streaming.
/// </summary>
public class ResouceItem
{
    public ResourceType ResType;
    public string Path;
    public SourceType Type = SourceType.Persistent;
    public ResouceItem(ResourceType resType, string path, SourceType type = SourceType.Persistent)
    {
        this.ResType = resType;
        this.Type = type;
        this.Path = path;
    }
}

public class LoadManager
{
    public Thread Thread;
    public List<ResouceItem> LoadPathList = new List<ResouceItem>();
    /// <summary>
    /// Maps each file's full path to its contents; the worker writes it, and the main thread reads
    /// and empties it.
    /// </summary>
    public Dictionary<string, byte[]> Bytes_Dic = new Dictionary<string, byte[]>();
    private string _perPath = Application.persistentDataPath;
    public LoadManager(List<ResouceItem> resourceItemList)
    {
        Init(resourceItemList);
    }

    public LoadManager(ResouceItem resourceItem)
    {
        List<ResouceItem> list = new List<ResouceItem>();
        list.Add(resourceItem);
        Init(list);
    }

    private void Init(List<ResouceItem> resourceItemList)
    {
        // The caller's list object is kept, not copied, so DoResource empties the caller's list
        // too.
        LoadPathList = resourceItemList;

        // Must run before the worker starts, because the worker looks up its roots in
        // _sourceTypePath.
        InitSourceType();
        // Clearing first leaves exactly one handler attached.
        ChildThreadException = null;
        ChildThreadException += new ChildThreadExceptionHandler(Import_ChildThreadException);
        Thread = new Thread(ThreadStart);
        Thread.Start();
    }

    ~LoadManager()
    {
    }

    private delegate void ChildThreadExceptionHandler(string message);

    private event ChildThreadExceptionHandler ChildThreadException;

    private void Import_ChildThreadException(string message)
    {
    }

    private void ThreadStart()
    {
        CallBack(null);
    }

    //  加载Buffer
    private void CallBack(object o)
    {
        for (int i = 0; i < LoadPathList.Count; i++)
        {
            ResouceItem item = LoadPathList[i];
            // The path is the root plus the platform folder, AssetBundle, the type name and the
            // item path, with .assetbundle appended.
            string path = PathTool.AssetPath2FullPath(_sourceTypePath[item.Type],
  PathTool.Platform + "AssetBundle/" + item.ResType.ToString() + "/" + item.Path + ".assetbundle");
            try
            {
                GetBuffer(path);
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing file falls back once to the streaming root; if it is missing there too
                // the item is skipped and the loop goes on.
                if (item.Type != SourceType.Streaming)
                {
                    // Changing Type in place makes DoResource later build its key for the root the
                    // bytes came from.
                    item.Type = SourceType.Streaming;
                    path = PathTool.AssetPath2FullPath(_sourceTypePath[item.Type],
  PathTool.Platform + "AssetBundle/" + item.ResType.ToString() + "/" + item.Path + ".assetbundle");
                    try
                    {
                        GetBuffer(path);
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                }
            }
        }
        // Set after every item has been tried; Update waits for it before touching Bytes_Dic.
        doRes = true;
    }

    private bool doRes;



    public void Update()
    {

        if (doRes)
        {
            DoResource();
            doRes = false;
        }
    }

    public void DoResource()
    {
        Thread.Abort();
        Queue<KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>> queue = new Queue<KeyValuePair<byte[], AssetBundleLoader.CallBackDel>>();
        // Items are taken from the end, so callbacks are queued in reverse list order; only items
        // whose URL is a key in Bytes_Dic and whose type is one of the four handled get queued.
        while (LoadPathList.Count > 0)
        {
            ResouceItem item = LoadPathList[LoadPathList.Count - 1];
            LoadPathList.RemoveAt(LoadPathList.Count - 1);
            string str = PathTool.Path2UrlByType(item.Type, PathTool.Platform + "AssetBundle/" + item.ResType.ToString() + "/" + item.Path + ".assetbundle");
            if (Bytes_Dic.ContainsKey(str))
            {
                if (item.ResType == ResourceType.Atlas)
                {
                    queue.Enqueue(new KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>(Bytes_Dic[str],
                        new AssetBundleLoader.CallBackDel(OnLoadAtlas)));
                }
                else if (item.ResType == ResourceType.Model)
                {
                    queue.Enqueue(new KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>(Bytes_Dic[str],
                        new AssetBundleLoader.CallBackDel(OnLoadModel)));
                }
                else if (item.ResType == ResourceType.Materials)
                {
                    queue.Enqueue(new KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>(Bytes_Dic[str],
                        new AssetBundleLoader.CallBackDel(OnLoadMaterial)));
                }
                else if (item.ResType == ResourceType.Texture)
                {
                    queue.Enqueue(new KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>(Bytes_Dic[str],
                        new AssetBundleLoader.CallBackDel(OnLoadTexture)));
                }
            }
        }

        AssetBundleLoader.Instance.LoadQueue(queue, FinishRs);

    }

    private void FinishRs()
    {
        // Releases the dictionary and any byte arrays still in it.
        Bytes_Dic = null;

        // Listeners receive this loader as the payload, so they can tell which load finished.
        BroadcastMsg.Instance.Broadcast<LoadManager>(LoadMsg.EndLoad.ToString(), this);
       
        GC.Collect();
    }

    private void RemoveBytes(KeyValuePair<Byte[], AssetBundleLoader.CallBackDel> kv)
    {
        // Matches by array reference, not by contents; the break is required because removing a
        // key while enumerating would invalidate the enumerator.
        foreach (string str in Bytes_Dic.Keys)
        {
            if (Bytes_Dic[str] == kv.Key)
            {
                Bytes_Dic.Remove(str);
                GC.Collect();
                break;
            }
        }
    }

    private void OnLoadAtlas(AssetBundle bundle, System.Object userdata)
    {
        // userdata is treated as the queued pair, and its array finds the entry to drop.
        RemoveBytes((KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>)userdata);
        GameObject obj = bundle.mainAsset as GameObject;
        if (obj != null)
        {
            UIAtlas atlas = obj.GetComponent<UIAtlas>();
            // Only the first asset of a given name is cached; later ones with the same name are
            // ignored, and objects without a UIAtlas are skipped.
            if (atlas != null && !CacheData.Atlas_Dic.ContainsKey(obj.name))
            {
                CacheData.Atlas_Dic[obj.name] = atlas;
            }
        }
    }

    private void OnLoadTexture(AssetBundle bundle, System.Object userdata)
    {
        RemoveBytes((KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>)userdata);
        UnityEngine.Object obj = bundle.mainAsset;
        if (obj != null && !CacheData.Texture_Dic.ContainsKey(obj.name))
        {
            CacheData.Texture_Dic[obj.name] = (Texture)obj;
        }
    }

    private void OnLoadMaterial(AssetBundle bundle, System.Object userdata)
    {
        RemoveBytes((KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>)userdata);
        Material obj = bundle.mainAsset as Material;
        if (obj != null && !CacheData.Material_Dic.ContainsKey(obj.name))
        {
            CacheData.Material_Dic[obj.name] = obj;
        }
    }

    private void OnLoadModel(AssetBundle bundle, System.Object userdata)
    {
        RemoveBytes((KeyValuePair<Byte[], AssetBundleLoader.CallBackDel>)userdata);
        GameObject obj = bundle.mainAsset as GameObject;
        if (obj != null && !CacheData.Model_Dic.ContainsKey(obj.name))
        {
            CacheData.Model_Dic[obj.name] = obj;
        }
    }

    private byte[] GetBuffer(string filePath)
    {
        byte[] bytes = null;
        try
        {
            System.IO.FileInfo file = new System.IO.FileInfo(filePath);
            System.IO.FileStream stream = file.OpenRead();
            // Reads the whole file in one call into an array sized to its length.
            System.Int64 fileLength = stream.Length;
            bytes = new byte[fileLength];
            stream.Read(bytes, 0, (System.Int32)fileLength);
            stream.Close();

            Bytes_Dic[filePath] = bytes;
        }
        catch (System.IO.FileNotFoundException)
        {
            // Missing files are rethrown so CallBack can try the streaming root.
            throw new System.IO.FileNotFoundException();
        }
        catch (System.Exception e)
        {
            // Any other error goes to the single handler, which ignores it; the file is not stored
            // and the loop goes on.
            ChildThreadException(e.Message + "----" + e.StackTrace);
        }
        return bytes;
    }

    private Dictionary<SourceType, string> _sourceTypePath;

    /// <summary>
    /// Maps Data, Persistent and Streaming to their root URLs by converting an empty relative path.
    /// </summary>
    private void InitSourceType()
    {
        _sourceTypePath = new Dictionary<SourceType, string>();
        List<SourceType> l_sourceTypes = new List<SourceType>();
        l_sourceTypes.Add(SourceType.Data);
        l_sourceTypes.Add(SourceType.Persistent);
        l_sourceTypes.Add(SourceType.Streaming);
        for (int i = 0; i < l_sourceTypes.Count; i++)
        {
            _sourceTypePath.Add(l_sourceTypes[i], PathTool.Path2UrlByType(l_sourceTypes[i], string.Empty));
        }
    }
}
