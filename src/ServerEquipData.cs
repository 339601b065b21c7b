/*
 * A process-wide store of the player's equipment entries received from the server, keyed by server
 * id, with queries used by the UI. Add inserts, replaces or removes entries by server id, and the
 * lookups scan the values for matches by type, item id (vXmlId) or durability. Several queries
 * read slot positions from GameProData's equipment lists and map the server ids stored there back
 * to entries. Refresh copies shop ids onto entries from ProxyShopStore's shop list.
 */
using System.Collections.Generic;

public class ServerEquipData
{
    private Dictionary<int, CSEquipData> _serverDataDic = new Dictionary<int, CSEquipData>();

    private ServerEquipData() { }

    /// <summary>
    /// volatile, together with the double check in Inst, lets callers skip the lock once the
    /// instance exists, while the lock makes sure only one instance is ever created.
    /// </summary>
    private static volatile ServerEquipData _instance = null;
    private static readonly object lockHelper = new object();
    public static ServerEquipData Inst()
    {
        if (_instance == null)
        {
            lock (lockHelper)
            {
                if (_instance == null)
                {
                     _instance = new ServerEquipData ();
                }
            }
        }
        return _instance; 
    }

    /// <summary>
    /// Exposes the live dictionary, so callers can change it directly.
    /// </summary>
    public Dictionary<int, CSEquipData> ServerDataDic
    {
        get { return _serverDataDic; }
    }

    /// <summary>
    /// For a known server id, a surplusTime of 0 removes the entry and any other value replaces it;
    /// in both cases the incoming object is marked not new. An unknown server id is added even when
    /// surplusTime is 0, and the entry is marked new.
    /// </summary>
    public void Add(CSEquipData vData)
    {
        if (_serverDataDic.ContainsKey(vData.ServerId))
        {
            if (vData.surplusTime == 0)
            {
                _serverDataDic.Remove(vData.ServerId);
            }
            else
            {
                _serverDataDic[vData.ServerId] = vData;
            }
            vData.isNew = false;
        }
        else
        {
            _serverDataDic.Add(vData.ServerId, vData);
            vData.isNew = true;
        }
    }

    public void Remove(int itemID)
    {
        if (_serverDataDic.ContainsKey(itemID))
        {
            _serverDataDic.Remove(itemID);
        }
    }

    public CSEquipData GetCsEquipDataById(int vServerId)
    {
        if (_serverDataDic.ContainsKey(vServerId))
        {
            return _serverDataDic[vServerId];
        }
        return null;
    }

    public void Clear()
    {
        if (_serverDataDic != null)
            _serverDataDic.Clear();
    }

    /// <summary>
    /// Returns the server ids of every entry with the same weaponsoft and type as the entry whose
    /// server id is ID, including that entry itself. An unknown ID gives an empty list.
    /// </summary>
    public List<int> GetListById(int ID)
    {
        List<int> list = new List<int>();
        if(_serverDataDic.ContainsKey(ID))
        {
            CSEquipData cs = GetCsEquipDataById (ID);
            foreach (CSEquipData cse in _serverDataDic.Values)
            {
                if (cse.weaponsoft == cs.weaponsoft && cse.type == cs.type)
                    list.Add (cse.ServerId);
            }
        }
        return list;
    }
    public void SetUavDataToPlayerData(PlayerData player)
    {
        // Position 6 of the selected weapons holds the server id used for the UAV. If no entry has
        // that id, the player is left unchanged.
        CSEquipData data = GetCsEquipDataById(GameProData.Inst().equipList.getplayerSelectWeapons()[6]);
        if (data != null)
        {
            player.uavid = data.vXmlId;
            player.uavLv = data.gunLevel;
        }

    }


    public bool CheckCashCouponIsUse(ShopData shopData)
    {
        // Returns false straight away when the item being bought is itself a cash coupon.
        Item itemdate = XmlsManager.Inst.item.GetItemDataById(shopData.ItemID);
        if (itemdate != null)
        {
            CUSTOMTYPE type = (CUSTOMTYPE)itemdate.classType;
            if (type == CUSTOMTYPE.CASHCOUPON)
                return false;
        }

        Vipprivilege viplvdate = ProxyVip.Instance.CurVipPData;
        int resultPrice = shopData.CurBuyPrice;

        // The VIP discount applies only when the shop entry allows it, the VIP level is above 9
        // and VIP data exists. For example, price 1000 with vipdiscount 90 gives floor(1000 * 90 /
        // 100) = 900.
        if (shopData.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel >9&& viplvdate!=null )
        {
            resultPrice = (int)UnityEngine.Mathf.Floor(shopData.CurBuyPrice*viplvdate.vipdiscount / 100);
        }
        // Returns true as soon as any cash coupon qualifies. The price must exceed the coupon's
        // triggerParam[3], and its vCurDurable must be above 0 and no greater than
        // triggerParam[1].
        foreach (CSEquipData cse in _serverDataDic.Values)
        {
            if (cse.type == CUSTOMTYPE.CASHCOUPON)
            {
                Item itemdata = XmlsManager.Inst.item.GetItemDataById(cse.vXmlId);
                if (itemdata != null)
                    if (resultPrice > itemdata.triggerParam[3] && cse.vCurDurable > 0 && cse.vCurDurable <= itemdata.triggerParam[1])
                        return true;
            }

        }
        return false;
    }

    /// <summary>
    /// Uses the same durability test as CheckCashCouponIsUse but has no price threshold.
    /// </summary>
    public List<CSEquipData> GetCashCouponList()
    {
        List<CSEquipData> cslIst = new List<CSEquipData>();
       
        foreach (CSEquipData cse in _serverDataDic.Values)
        {
            if (cse.type == CUSTOMTYPE.CASHCOUPON)
            {
                Item itemdata = XmlsManager.Inst.item.GetItemDataById(cse.vXmlId);
                if (itemdata != null)
                    if (cse.vCurDurable > 0 && cse.vCurDurable <= itemdata.triggerParam[1])
                        cslIst.Add(cse);
            }
        }
        return cslIst;
    }

    /// <summary>
    /// Counts entries, not quantities: three entries with the same vXmlId give 3.
    /// </summary>
    public int GetItemNum(int xmlId)
    {
        int num = 0;
        List<CSEquipData> cslIst = new List<CSEquipData>();

        foreach (CSEquipData cse in _serverDataDic.Values)
        {
            if (cse.vXmlId == xmlId)
            {
               num++;
            }
        }
        return num;
    }

    /// <summary>
    /// An id of 0 returns every UAV entry. Any other id keeps only the UAVs with that vXmlId.
    /// </summary>
    public List<CSEquipData> GetUavList(int id =0)
    {
        List<CSEquipData> uavList = new List<CSEquipData>();

        foreach (CSEquipData cse in _serverDataDic.Values)
        {
            if (cse != null && cse.type == CUSTOMTYPE.UAV)
            {
                if (id == 0 || cse.vXmlId == id)
                {
                    uavList.Add(cse);
                }
            }
        }
        return uavList;
    }
    /// <summary>
    /// Each entry takes the ShopID of the first shop entry whose ItemID equals its vXmlId, and
    /// entries with no match keep their previous ShopID. The work grows with the number of entries
    /// times the number of shop entries.
    /// </summary>
    public void Refresh()
    {
        ShopData data = null;
        foreach (CSEquipData item in _serverDataDic.Values)
        {
            RefreshByCSEquip(item);
        }
    }
    public void RefreshByCSEquip(CSEquipData item)
    {
        ShopData data = null;
        for (int i = 0; i < ProxyShopStore.Instance.GetAllShopDataList.Count; i++)
        {
            data = ProxyShopStore.Instance.GetAllShopDataList[i];
            if (item != null && data.ItemID == item.vXmlId)
            {
                item.ShopID = data.ShopID;
                break;
            }

        }
    }

    /// <summary>
    /// Returns the first entry with the given vXmlId that the dictionary enumeration reaches, or
    /// null.
    /// </summary>
    public CSEquipData GetCurClickEquipDataByBaseId(int vBaseId)
    {
        foreach (CSEquipData model in _serverDataDic.Values) 
        {
            if (model != null && model.vXmlId == vBaseId)
            {
               return model;
            }
        }
        return null;
    }

    /// <summary>
    /// 获得头像图片ID
    /// </summary>
    /// <returns></returns>
    public string GetPortraitId()
    {
        string vPid = "portrait_01";
        // Position 4 of this list holds the server id of the equipped portrait item. portrait_01
        // is returned when the list is null, when no entry has that id, or when the portrait table
        // has no row for it.
        List<int> list = GameProData.Inst().equipList.GetWeaponsList(7,true);
       
        if (list == null)
            return vPid;
        int weaponId = list[4]; //形象位
        if (_serverDataDic.ContainsKey(weaponId))
        {
            CSEquipData equipdata = _serverDataDic[weaponId];
            int itemId = equipdata.vXmlId;
            Headportrait headPortrait = XmlsManager.Inst.headportrait.GetDataById(itemId);
            if (headPortrait != null)
            {
                vPid = headPortrait.picid;
            }

        }
        return vPid;
        
    }

    /// <summary>
    /// 获得icon资源ID
    /// </summary>
    /// <returns></returns>
    public int GetIconId()
    {
        // Returns the vXmlId of the entry whose server id is in position 4, or 0 when the list is
        // null or no entry has that id.
        List<int> list = GameProData.Inst().equipList.GetWeaponsList(7, true);
        if (list == null)
            return 0;
        int weaponId = list[4];
        if (_serverDataDic.ContainsKey(weaponId))
        {
            CSEquipData equipdata = _serverDataDic[weaponId];
            return equipdata.vXmlId;
        }
        return 0;
    }

    /// <summary>
    /// 获得头像品Id
    /// </summary>
    /// <returns></returns>
    public int GetHeadId()
    {
        // Unlike GetIconId, this returns the raw server id from position 4 without checking that
        // an entry exists.
        int headID = 0;
        List<int> list = GameProData.Inst().equipList.GetWeaponsList(7, true);
        if (list != null)
            headID = list[4];
        return headID;
    }

}
