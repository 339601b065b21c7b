/*
 * ProxyLuckRanage caches the lottery and gashapon data the server pushes, stored by type, and
 * keeps the free-draw countdowns running on the client. Each network handler fills or replaces an
 * entry in one of the dictionaries. The material-refresh and gashapon-count handlers also
 * broadcast so the UI can redraw. Update lowers the gold and diamond free-draw timers each frame
 * and writes them back into the cached messages. It also ticks the type 91 gashapon end times once
 * per second. The getters at the end read these caches and return null when a type or id is
 * missing, except getMaterialRefreshByType.
 */
using System;
using System.Collections.Generic;
using Broadcast;
using UnityEngine;

public class ProxyLuckRanage : ProxyBase {
    #region 字段

    private static ProxyLuckRanage _instance;
    /// <summary>
    /// Holds only type 93 entries from OnReceiveDiamondData, with no two entries sharing a subType.
    /// </summary>
    public Dictionary<int,List<msgRanageServerData>> diamondData = new Dictionary<int,List<msgRanageServerData>>();
    /// <summary>
    /// Keyed by gashapon type 90, 91 or 92. Entries build up across messages and are kept unique by
    /// subType.
    /// </summary>
    public Dictionary<int, List<msgRanageServerData>> GashaponData = new Dictionary<int, List<msgRanageServerData>>();
    public Dictionary<int, MsgGashponLuckData> GashaponLuckData = new Dictionary<int, MsgGashponLuckData>();
    /// <summary>
    /// Keyed by material type. Update only runs its countdown when both type 1 (gold) and type 2
    /// (diamond) are present.
    /// </summary>
    public Dictionary<int, MsgLuckMaterialRefresh> MsgLuckMaterialRefreshDic = new Dictionary<int, MsgLuckMaterialRefresh>();
    /// <summary>
    /// These are float seconds left on the gold and diamond free-draw timers. They are set from
    /// freetimer and lowered in Update, and can go below zero.
    /// </summary>
    public float goldtime = 0;
    public float diamonetime = 0;

    //免费次数
    public int goldFreeTime;
    public int diamondeFreeTime;

    //是否发送过
    public bool isSend = false;
    public RanageServerData msgRanageServerData;
    public MsgReceiveRanageServerLuckCount msgServerLuckCount;
    public List<WinLuckRanageCell> DiamondCelllist;

    /// <summary>
    /// Keyed by the refresh message's Type; each value is the item list built from that message,
    /// and is replaced whole on the next message of that Type.
    /// </summary>
    public Dictionary<int, List<RanageData>> ranageDic  = new Dictionary<int,List<RanageData>>();
    public Dictionary<int, MsgJunBeiLuckRefresh> ranageMsg = new Dictionary<int, MsgJunBeiLuckRefresh>();
    public MsgJunBeiLuckRefresh MsgJunBeiLuckRefresh;
    public MsgJunBeiLuckCatalog MsgJunBeiLuckCatalog;
    public List<WinLuckRanageCell> RanageCelllist;
    /// <summary>
    /// Maps gashapon item id to the latest count the server reported; a new report replaces the old
    /// count.
    /// </summary>
    public Dictionary<int, int> gashaponItemNumDic = new Dictionary<int, int>(); 

    #endregion

    public ProxyLuckRanage() : base(ProxyType.ProxyLuckRanage) {
    }

    public static ProxyLuckRanage Instance //实例化
    {
        get
        {
            if (_instance == null)
                _instance = new ProxyLuckRanage();
            return _instance;
        }
        set { _instance = value; }
    }

    public override void End() {
        base.End();
        Instance = null;
    }

    public override void AddListener() {
        BroadcastMsg.Instance.AddListener<object>(((UInt16) MessageDefine.CS_SUE_DAYQIANDAO).ToString(), OnQiandaoSetFirst);

        //军备武魂名录刷新
        BroadcastMsg.Instance.AddListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_QIANDAO_PRICE_REFRESH).ToString(),
            OnReceiveSuperArmsData);
        //军备材料刷新
        BroadcastMsg.Instance.AddListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_MATERIAL_PRICE_REFRESH).ToString(),
            OnReceiveArmsData);
        BroadcastMsg.Instance.AddListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_QIANDAO_PRICE).ToString(), OnReceiveJunBeiCatalog
            );
        BroadcastMsg.Instance.AddListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_SERVER_WINLUCK).ToString(),
            OnReceiveDiamondData);
        BroadcastMsg.Instance.AddListener<MsgBase>(((UInt16) MessageDefine.SC_RECEIVE_GACHAPON_LUCK_DATA).ToString(),
            OnReceiveGashponLuckData);
        BroadcastMsg.Instance.AddListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_SERVER_WINLUCK_COUNT).ToString(),
            OnReceiveDiamondLuck);
        BroadcastMsg.Instance.AddListener<MsgBase>(((UInt16) MessageDefine.SC_RESPONSE_GETGASHPONITEM).ToString(), OnReceiveGashaponNum
            );
    }

    public override void ReleaseListener() {
        BroadcastMsg.Instance.ReleaseListener<object>(((UInt16) MessageDefine.CS_SUE_DAYQIANDAO).ToString(),
            OnQiandaoSetFirst);

        //军备武魂名录刷新
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_QIANDAO_PRICE_REFRESH).ToString(),
            OnReceiveSuperArmsData);
        //军备材料刷新
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_MATERIAL_PRICE_REFRESH).ToString(),
            OnReceiveArmsData);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_QIANDAO_PRICE).ToString(),
            OnReceiveJunBeiCatalog);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_SERVER_WINLUCK).ToString(),
            OnReceiveDiamondData);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((UInt16) MessageDefine.SC_RECEIVE_GACHAPON_LUCK_DATA).ToString(),
            OnReceiveGashponLuckData);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((UInt16) MessageDefine.SC_SEND_SERVER_WINLUCK_COUNT).ToString(),
            OnReceiveDiamondLuck);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((UInt16) MessageDefine.SC_RESPONSE_GETGASHPONITEM).ToString(),
            OnReceiveGashaponNum);
    }

    private void OnReceiveSuperArmsData(MsgBase msg) {
        // The previous list for this Type is thrown away and rebuilt from dataList, so items
        // missing from the new message disappear.
        MsgJunBeiLuckRefresh = msg as MsgJunBeiLuckRefresh;
        List<RanageData> detilDataList = new List<RanageData>();
        foreach (MsgJunBeiLuckRefreshData data in MsgJunBeiLuckRefresh.dataList) {
            //公共信息
            RanageData rangeData = new RanageData();
            rangeData.id = data.ItemId;
            rangeData.num = data.ItemCount;
            rangeData.readyhave = data.ItemHave;
            detilDataList.Add(rangeData);
        }
        // The existing-key test is done on ranageDic only, and both dictionaries are written on
        // the same branch, so they stay keyed alike.
        if (!ranageDic.ContainsKey(MsgJunBeiLuckRefresh.Type)) {
            ranageDic.Add(MsgJunBeiLuckRefresh.Type, detilDataList);
            ranageMsg.Add(MsgJunBeiLuckRefresh.Type, MsgJunBeiLuckRefresh);
        }
        else {
            ranageDic[MsgJunBeiLuckRefresh.Type] = detilDataList;
            ranageMsg[MsgJunBeiLuckRefresh.Type] = MsgJunBeiLuckRefresh;
        }
    }

    private void OnReceiveArmsData(MsgBase msg) {
        MsgLuckMaterialRefresh materialRef = msg as MsgLuckMaterialRefresh;
        if (!MsgLuckMaterialRefreshDic.ContainsKey(materialRef.type)) {
            MsgLuckMaterialRefreshDic.Add(materialRef.type,materialRef);
        }
        else {
            MsgLuckMaterialRefreshDic[materialRef.type] = materialRef;
        }
        // Only types 1 and 2 feed the running countdowns; other types are just cached in the
        // dictionary.
        if(materialRef.type == 1) {
            goldtime = materialRef.freetimer;
            goldFreeTime = materialRef.freeCount;
        }
        else if(materialRef.type == 2) {
            diamonetime = materialRef.freetimer;
            diamondeFreeTime = materialRef.freeCount;
        }
        // Broadcasts the Luck notification so red-dot indicators can recheck the free-draw counts.
        BroadcastMsg.Instance.Broadcast(NotifityPointType.Luck.ToString());
    }

    private void OnReceiveDiamondData(MsgBase msg) {
        msgRanageServerData = msg as RanageServerData;
        // DiamondCelllist is rebuilt on each message, while diamondData and GashaponData keep what
        // earlier messages added.
        DiamondCelllist = new List<WinLuckRanageCell>();
        foreach (msgRanageServerData e in msgRanageServerData.datalist)
        {
            WinLuckRanageCell data = new WinLuckRanageCell();
            if (e.type == 2)										//! 武魂
            {
                data.Type = e.type;
                data.strName = e.name;
                DiamondCelllist.Add(data);//add weapon data.
            }
            else if (e.type == 93)									//!钻石抽奖 每日前36个商品
            {
                data.Type = e.type;
                data.strName = e.name;
                if (!diamondData.ContainsKey(e.type))
                {
                    diamondData.Add(e.type, new List<msgRanageServerData>());
                }

                bool isAdd = false;
                List<msgRanageServerData> datalist = diamondData[e.type];
                for (int i = 0, count = datalist.Count; i < count; i++)
                {
                    // A match keeps the earlier entry, so a later message with the same subType
                    // does not update any stored values.
                    if (datalist[i].type == e.type && datalist[i].subType == e.subType)
                    {
                        isAdd = true;
                        break;
                    }
                }
                if (!isAdd)
                {
                    diamondData[e.type].Add(e);
                }
            }
            else if (e.type == 90 || e.type == 91 || e.type == 92)		//!扭蛋 90 橙色  91 紫色  92 蓝色
            {
                data.Type = e.type;
                data.strName = e.name;
                data.wponicon = e.icon;
                if (!GashaponData.ContainsKey(e.type))
                {
                    GashaponData.Add(e.type, new List<msgRanageServerData>());
                }

                bool isAdd = false;
                List<msgRanageServerData> datalist = GashaponData[e.type];
                for (int i = 0, count = datalist.Count; i < count; i++)
                {
                    if (datalist[i].type == e.type && datalist[i].subType == e.subType)
                    {
                        isAdd = true;
                        break;
                    }
                }
                if (!isAdd)
                {
                    GashaponData[e.type].Add(e);
                }
            }
        }
    }


    private void OnReceiveGashponLuckData(MsgBase msg) {
        MsgGashponLuckData data = msg as MsgGashponLuckData;
        // Keyed by the message id, with the newest message for an id replacing the old one.
        if (GashaponLuckData.ContainsKey(data.id)) {
            GashaponLuckData[data.id] = data;
        }
        else {
            GashaponLuckData.Add(data.id, data);
        }
    }

    private void OnReceiveDiamondLuck(MsgBase msg) {
        msgServerLuckCount = msg as MsgReceiveRanageServerLuckCount;
    }

    private void OnReceiveGashaponNum(MsgBase msg) {
        MsgGashponNumData data = msg as MsgGashponNumData;
        if (!gashaponItemNumDic.ContainsKey(data.itemId)) {
            gashaponItemNumDic.Add(data.itemId, data.itemNum);
        }
        else {
            gashaponItemNumDic[data.itemId] = data.itemNum;
        }
        // Listeners get no payload and read the new count from gashaponItemNumDic.
        BroadcastMsg.Instance.Broadcast(RANAGE_MSG.GASHAPON_RESULT_MSG.ToString());
    }

    private void OnReceiveJunBeiCatalog(MsgBase msg) {
        MsgJunBeiLuckCatalog = msg as MsgJunBeiLuckCatalog;
        // Rebuilds the catalog cells from scratch, one cell per data entry, in the order the
        // server sent them.
        RanageCelllist = new List<WinLuckRanageCell>();
        foreach (MsgJunBeiLuckCatalogData data in MsgJunBeiLuckCatalog.datalist)
        {
            WinLuckRanageCell cell = new WinLuckRanageCell();
            cell.Type = data.Type;
            cell.strName = data.name;
            RanageCelllist.Add(cell);
        }
    }

    private void OnQiandaoSetFirst(object key) {
        // Only forwards the broadcast key as a string to the network send; nothing is cached.
        new NetSendQiandaoSetFirst(key.ToString());
    }

    //每秒更新一次倒计时状态
    float time = 0;
    public override void Update() {
        // Runs only once material types 1 and 2 are both cached, as the indexing below reads both
        // keys.
        if (MsgLuckMaterialRefreshDic != null && MsgLuckMaterialRefreshDic.ContainsKey(1) && MsgLuckMaterialRefreshDic.ContainsKey(2)) {
            // Both timers drop by the frame time, and the truncated whole seconds are written into
            // the cached messages. For example, 5.7 minus 0.016 gives 5.684, and freetimer becomes
            // 5.
            float roundingTime = Time.deltaTime;
            goldtime -= roundingTime;
            diamonetime -= roundingTime;
            MsgLuckMaterialRefreshDic[1].freetimer = (int)goldtime;
            MsgLuckMaterialRefreshDic[2].freetimer = (int)diamonetime;
            // While either timer is at or below zero and that type still has free draws, the Luck
            // notification is broadcast on every frame.
            if(goldtime <= 0 && MsgLuckMaterialRefreshDic[1].freeCount > 0 ||
               diamonetime <=0 && MsgLuckMaterialRefreshDic[2].freeCount > 0){
                 isSend = false;
                 if(!isSend) {
                     BroadcastMsg.Instance.Broadcast(NotifityPointType.Luck.ToString());
                     isSend = true;
                 }
             }
        }

        //促销活动倒计时
        time += Time.deltaTime;
        // Resetting to 0 rather than subtracting 1 drops any overshoot, so ticks can come slightly
        // slower than once per second.
        if(time >= 1) {
            time = 0;
           // Only type 91 gashapon entries count down, and each timeEnd stops at 0.
           if(GashaponData.ContainsKey(91)) {
               List<msgRanageServerData> list = GashaponData[91];
               for (int i = 0, count = list.Count; i < count; i++) {
                   msgRanageServerData data = list[i];
                   if(data.timeEnd > 0) {
                         data.timeEnd--;
                   }
                }
           }
        }
    }

    /// <summary>
    /// Returns the live cached list, so changes made by the caller change the cache; returns null
    /// for an unknown type.
    /// </summary>
    public List<msgRanageServerData> GetGashponList(int type) {
        if (GashaponData.ContainsKey(type)) {
            return GashaponData[type];
        }
        return null;
    }

    /// <summary>
    /// Returns the first entry of that type with a matching subType, or null if the type or subType
    /// is missing.
    /// </summary>
    public msgRanageServerData GetGashpon(int type, int subType) {
        List<msgRanageServerData> gashpons = GetGashponList(type);
        if (gashpons != null) {
            for (int i = 0, count = gashpons.Count; i < count; i++) {
                msgRanageServerData data = gashpons[i];
                if (data.subType == subType) {
                    return data;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Linear search through the Type's list for the first item with this id; null if either is
    /// missing.
    /// </summary>
    public RanageData GetRanageDataByTypeAndId(int Type,int Id) {
        if (ranageDic.ContainsKey(Type)) {
            List<RanageData> list = ranageDic[Type];
            for (int i = 0; i < list.Count; i++) {
                if(list[i].id == Id){
                    return list[i];
                }
            }
        }
        return null;
    }

    public List<RanageData> GetListDataByType(int Type) {
        if (ranageDic.ContainsKey(Type)) {
            return ranageDic[Type];
        }
        return null;
    }

    public MsgLuckMaterialRefresh getMaterialRefreshByType(int Type) {
        // The indexer throws a KeyNotFoundException if no refresh message of this type has arrived
        // yet.
        return MsgLuckMaterialRefreshDic[Type];
    }
    public MsgJunBeiLuckRefresh getSuperArmsItemData(int Type) {
        // Unlike getMaterialRefreshByType, a missing type returns null here.
        if (ranageMsg.ContainsKey(Type)) {
            return ranageMsg[Type];
        }
        return null;
    }
}
