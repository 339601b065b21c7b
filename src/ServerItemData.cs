/*
 * A process-wide store of the player's items keyed by item id, created on first use with the same
 * double-checked lock as the equipment store. Add keeps only entries with a positive count, and
 * the lookups read by id or by the UAVEXPITEM type. Refresh copies shop ids from ProxyShopStore
 * onto each entry.
 */
using System.Collections.Generic;




public class ServerItemData
{
    private Dictionary<int, CsItemData> _serverDataDic = new Dictionary<int, CsItemData>();

    private ServerItemData() { }

    private static volatile ServerItemData _instance = null;
    private static readonly object lockHelper = new object();
    public static ServerItemData Inst()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new ServerItemData();
                }
            }
        }
        return _instance;
    }

    public Dictionary<int, CsItemData> ServerDataDic
    {
        get { return _serverDataDic; }
    }


    /// <summary>
    /// An entry with Num of 0 or less is ignored rather than removed, so an existing entry keeps
    /// its old count; only Remove drops it.
    /// </summary>
    public void Add(CsItemData vData)
    {
        if (vData.Num > 0)
        {
            if (_serverDataDic.ContainsKey(vData.ItemId))
            {
                _serverDataDic[vData.ItemId] = vData;
            }
            else
            {
                _serverDataDic.Add(vData.ItemId, vData);
            }
        }
    }

    public void Remove(int vPropId)
    {
        if (_serverDataDic.ContainsKey(vPropId))
        {
            _serverDataDic.Remove(vPropId);
        }
    }

    public CsItemData GetPropItemData(int itemid)
    {
        if (_serverDataDic.ContainsKey(itemid))
        {
            return _serverDataDic[itemid];
        }
        return null;
    }

    public void Clear()
    {
        if (_serverDataDic != null)
            _serverDataDic.Clear();
    }

    /// <summary>
    /// Returns the item ids of every UAVEXPITEM entry, in dictionary enumeration order.
    /// </summary>
    public List<int> GetListByType()
    {
        List<int> list = new List<int>();
        foreach (CsItemData data in _serverDataDic.Values)
        {
            if (data != null && data.type == CUSTOMTYPE.UAVEXPITEM)
            {
                list.Add(data.ItemId);
            }
        }
        return list;
    }


    public void Refresh()
    {
        ShopData data = null;
        foreach (CsItemData item in _serverDataDic.Values)
        {
            RefreshByCSItem(item);
        }
    }
    /// <summary>
    /// Copies the ShopID of the first shop entry whose ItemID matches. Items with no match keep
    /// their previous shopId.
    /// </summary>
    public void RefreshByCSItem(CsItemData item)
    {
        ShopData data = null;
        for (int i = 0; i < ProxyShopStore.Instance.GetAllShopDataList.Count; i++)
        {
            data = ProxyShopStore.Instance.GetAllShopDataList[i];
            if (item != null && data.ItemID == item.ItemId)
            {
                item.shopId = data.ShopID;
                break;
            }

        }
    }
}
