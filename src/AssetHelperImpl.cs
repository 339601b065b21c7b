/*
 * Reads a resource list from an XML file under Resources and broadcasts it as a StartMultiLoad
 * message, leaving the actual loading to whatever listens for that message. Loaded assets are read
 * back from, and released from, the static CacheData dictionaries, with one dictionary for each
 * ResourceType. LoadMutiItems sends the same message for a plain list of names.
 */
using Broadcast;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class AssetHelperImpl : IAssetHelper
{
    private static AssetHelperImpl _instance;
    /// <summary>
    /// Creates the helper on first access and returns that same instance afterwards.
    /// </summary>
    public static AssetHelperImpl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AssetHelperImpl();
            }
            return _instance;
        }
    }

    #region 加载配置

    /// <summary>
    /// callback runs right after the broadcast returns, so it does not wait for the listed
    /// resources to finish loading.
    /// </summary>
    public void LoadAssetConfig(string configxml, Callback callback = null)
    {
        Debug.Log("LoadAssetConfig -> " + configxml);
        List<ResouceItem> resList = new List<ResouceItem>();
        // Resources.Load takes a path with no extension; for configxml "res" this loads
        // "data/res". The loaded object's ToString supplies the XML text.
        var res = Resources.Load("data/"+configxml);

        string xmlcontent = res.ToString();
        
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xmlcontent);

        // The root element must be ROWDATA; only its ROW children become items, and all other
        // child nodes are skipped.
        XmlNode mainNode = xmlDoc.SelectSingleNode("ROWDATA");

        foreach (XmlNode item in mainNode)
        {
            XmlNode info = item;
            if (info.Name == "ROW")
            {
                Configdata data = new Configdata(item);
                // Every item from the config is marked with SourceType.Persistent, whatever its
                // type.
                resList.Add(new ResouceItem((ResourceType)data.resType,data.resName,SourceType.Persistent));
            }
        }

        BroadcastMsg.Instance.Broadcast(LoadMsg.StartMultiLoad.ToString(),resList);
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Each name becomes one item of the same type; an empty array still broadcasts an empty list.
    /// </summary>
    public void LoadMutiItems(ResourceType type, string[] names)
    {
        List<ResouceItem> resList = new List<ResouceItem>();
        foreach (var name in names)
        {
            ResouceItem item = new ResouceItem(type, name, SourceType.Persistent);
            resList.Add(item);
        }
        BroadcastMsg.Instance.Broadcast(LoadMsg.StartMultiLoad.ToString(), resList);
    }
    #endregion

    #region 资源获取
    /// <summary>
    /// Returns null when the type has no matching case, when the name is not cached, or when the
    /// cached object is not a T, since the "as" cast yields null.
    /// </summary>
    public T LoadAsset<T>(ResourceType type, string assetname) where T: class
    {
        T cchAsset = null;
        switch (type)
        {
            case ResourceType.Data:
                if (CacheData.Data_Dic.ContainsKey(assetname))
                {
                    cchAsset = CacheData.Data_Dic[assetname] as T;
                }
                break;
            case ResourceType.Atlas:
                if (CacheData.Atlas_Dic.ContainsKey(assetname))
                {
                    cchAsset = CacheData.Atlas_Dic[assetname] as T;
                }
                break;
            case ResourceType.Model:
                if (CacheData.Model_Dic.ContainsKey(assetname))
                {
                    cchAsset = CacheData.Model_Dic[assetname] as T;
                }
                break;
            case ResourceType.Materials:
                if (CacheData.Material_Dic.ContainsKey(assetname))
                {
                    cchAsset = CacheData.Material_Dic[assetname] as T;
                }
                break;
            case ResourceType.Texture:
                if (CacheData.Texture_Dic.ContainsKey(assetname))
                {
                    cchAsset = CacheData.Texture_Dic[assetname] as T;
                }
                break;
            default:
                break;
        }
        return cchAsset;
    }
    #endregion

    #region 资源管理
    /// <summary>
    /// 释放指定资源的内存
    /// </summary>
    /// <param name="type"></param>
    /// <param name="assetname"></param>
    public void UnLoadAsset(ResourceType type, string assetname)
    {
        // Only removes the entry from the cache dictionary; a missing name or an unknown type does
        // nothing.
        switch (type)
        {
            case ResourceType.Data:
                if (CacheData.Data_Dic.ContainsKey(assetname))
                {
                    CacheData.Data_Dic.Remove(assetname);
                }
                break;
            case ResourceType.Atlas:
                if (CacheData.Atlas_Dic.ContainsKey(assetname))
                {
                    CacheData.Atlas_Dic.Remove(assetname);
                }
                break;
            case ResourceType.Model:
                if (CacheData.Model_Dic.ContainsKey(assetname))
                {
                    CacheData.Model_Dic.Remove(assetname);
                }
                break;
            case ResourceType.Materials:
                if (CacheData.Material_Dic.ContainsKey(assetname))
                {
                    CacheData.Material_Dic.Remove(assetname);
                }
                break;
            case ResourceType.Texture:
                if (CacheData.Texture_Dic.ContainsKey(assetname))
                {
                    CacheData.Texture_Dic.Remove(assetname);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 释放指定类型的所有资源
    /// </summary>
    /// <param name="type"></param>
    public void UnLoadAllAssetByType(ResourceType type)
    {
        // Clears just the one dictionary for the given type; an unknown type does nothing.
        switch (type)
        {
            case ResourceType.Data:
                CacheData.Data_Dic.Clear();
                break;
            case ResourceType.Atlas:
                CacheData.Atlas_Dic.Clear();
                break;
            case ResourceType.Model:
                CacheData.Model_Dic.Clear();
                break;
            case ResourceType.Materials:
                CacheData.Material_Dic.Clear();
                break;
            case ResourceType.Texture:
                CacheData.Texture_Dic.Clear();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 释放所有资源
    /// </summary>
    public void UnLoadAllAsset()
    {
        // Empties all five cache dictionaries.
        CacheData.Data_Dic.Clear();
        CacheData.Atlas_Dic.Clear();
        CacheData.Model_Dic.Clear();
        CacheData.Material_Dic.Clear();
        CacheData.Texture_Dic.Clear();
    }
    #endregion

    #region 场景加载
    public void LoadAssetScene(string sceneName)
    {
    }

    public void LoadLevel(string sceneName)
    {
    }
    #endregion
}
