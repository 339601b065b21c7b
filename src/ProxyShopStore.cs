/*
 * Caches shop state received from the server and sends shop purchase and item-use requests.
 * AddListener subscribes one handler per message id on the BroadcastMsg bus, and ReleaseListener
 * removes the same set. The handlers fill the dictionaries and lists below, and UI code reads them
 * through the getters and lookup methods. Honor-shop goods are merged into ShopList with BuyType 3
 * and are swept out again before each new honor batch or after a refresh. Update runs three
 * per-frame countdowns, for the daily shop, the awaken shop and the honor refresh. End nulls the
 * singleton, so the next Instance access builds a fresh proxy with empty caches.
 */
using System;
using System.Collections.Generic;
using Broadcast;
using Time = UnityEngine.Time;

public class ProxyShopStore : ProxyBase
{
    /// <summary>
    /// Backing field for Instance; it is created lazily on first read and reset to null by End.
    /// </summary>
    private static ProxyShopStore _instance;
    /// <summary>
    /// Counted down by Update only while refreshTime is non-null, and seeded from the server's
    /// leftTime in OnRefreshTime.
    /// </summary>
    public float dailyleftime;//每日商店刷新倒计时
    /// <summary>
    /// The last daily refresh-time message; Update writes the truncated countdown back into its
    /// leftTime each frame, so readers of this object see a live value.
    /// </summary>
    public MsgDailyShopRefreshTime refreshTime;//每日商店刷新时间
    /// <summary>
    /// Seeded in OnRefreshAwakenTime from the leftTime of a LimitType 6 entry, then decremented per
    /// frame in Update.
    /// </summary>
    public float awakenleftime;//觉醒商店刷新倒计时
    /// <summary>
    /// Holds the last awaken message; while it is non-null, Update overwrites its lefttime with the
    /// integer part of awakenleftime each frame.
    /// </summary>
    public MsgReceiveShopDataList refreshAwakenTime;//觉醒商店倒计时
    /// <summary>
    /// Only read and written through CurNodeShop; nothing else in this class uses it.
    /// </summary>
    private ShopData[] _curNodeShop;

    /// <summary>
    /// Keyed by ShopID. OnReceiveShopList upserts into it and OnReceiveHonorData adds BuyType 3
    /// entries, so normal and honor goods share one dictionary.
    /// </summary>
    public Dictionary<int, ShopData> ShopList = new Dictionary<int, ShopData>();
    /// <summary>
    /// Keyed by ShopGiftbagId. OnReceiveShopList looks up shop ItemIDs in it, so a gift only gets a
    /// Uibase entry if its gift message arrived before the shop list.
    /// </summary>
    public Dictionary<int, ShopGiftData> shopGiftList = new Dictionary<int, ShopGiftData>();
    /// <summary>
    /// Keyed by ShopID, so a repeated ShopID replaces the earlier entry, while _dailyList appends
    /// it a second time.
    /// </summary>
    public Dictionary<int, ShopData> dailyList = new Dictionary<int, ShopData>();
    //礼包与商店不符 商店没有这么多礼包  这个字典是从ShopData里面创建的
    private Dictionary<int, Uibase> _giftDictionary = new Dictionary<int, Uibase>();

    /// <summary>
    /// Appended to by OnReceiveShopListGoods and emptied by OnReceiveShopListClear;
    /// GetServerShopListByShopId searches it.
    /// </summary>
    private List<MsgReceiveShopListGoods> _ShopGoodsList = new List<MsgReceiveShopListGoods>();
    /// <summary>
    /// Appended to by OnReceiveShopListMenu and emptied by OnReceiveShopListClear;
    /// GetServerMenuByType filters it by groupId.
    /// </summary>
    private List<MsgReceiveShopListMenu> _ShopMenuList = new List<MsgReceiveShopListMenu>(); 

    /// <summary>
    /// List view of the daily shop, filled alongside dailyList and cleared with it in
    /// OnReceiveDailyListCleanUp.
    /// </summary>
    private List<ShopData> _dailyList = new List<ShopData>();
    /// <summary>
    /// Exposed by GetAllShopDataList and searched by OnRefreshAwakenTime and the page, mark and
    /// shop-id lookups at the end of the class.
    /// </summary>
    private List<ShopData> _nShopList = new List<ShopData>();
    /// <summary>
    /// Appended once per gift received; unlike shopGiftList it keeps duplicates if the same gift id
    /// arrives again.
    /// </summary>
    private List<ShopGiftData> _giftList = new List<ShopGiftData>();
    //从服务器获取的所有商品数据
    public List<MsgReceiveShopData> AllShopGoodsDatas = new List<MsgReceiveShopData>();

    /// <summary>
    /// Passes this proxy's type to ProxyBase.
    /// </summary>
    public ProxyShopStore() : base(ProxyType.ProxyShopStore) { }

    /// <summary>
    /// Lazily creates the singleton on first read. The setter exists so End can clear it.
    /// </summary>
    public static ProxyShopStore Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProxyShopStore();
            }
            return ProxyShopStore._instance;
        }
        set
        {
            ProxyShopStore._instance = value;
        }
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so callers see later updates from
    /// OnReceiveShopList.
    /// </summary>
    public Dictionary<int, Uibase> giftDictionary
    {
        get
        {
            return this._giftDictionary;
        }
    }
    public List<MsgReceiveShopListMenu> ShopMenuList
    {
        get
        {
            return this._ShopMenuList;
        }
    }
    public List<MsgReceiveShopListGoods> ShopGoodsList
    {
        get
        {
            return this._ShopGoodsList;
        }
    }
    public List<ShopData> GetdailyList
    {
        get
        {
            return this._dailyList;
        }
    }

    public List<ShopData> GetAllShopDataList
    {
        get
        {
            return this._nShopList;
        }
    }

    public List<ShopGiftData> GetgiftList
    {
        get
        {
            return this._giftList;
        }
    }
    /// <summary>
    /// Plain accessor for the current node's shop array; no handler in this class sets it.
    /// </summary>
    public ShopData[] CurNodeShop
    {
        get
        {
            return _curNodeShop;
        }
        set
        {
            _curNodeShop = value;
        }
    }

    /// <summary>
    /// Each key is the MSG value converted to ushort and then to a string. ReleaseListener must
    /// build the same keys and pass the same handler methods, or the subscriptions stay registered.
    /// </summary>
    public override void AddListener()
    {

        BroadcastMsg.Instance.AddListener<Object>(Convert.ToUInt16(MSG.PRIVATEROOM_CREAT).ToString(), OnCreateRoomCh);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_SHOPDATA_LIST).ToString(), OnReceiveShopData);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_SHOP_BUYGOODS).ToString(), OnReceiveBuyGoods);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_EXCHANGECOIN).ToString(), OnExchangeCoin);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_SHOP_LIST).ToString(), OnReceiveShopList);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_CLEAR_SHOPLIST).ToString(), OnReceiveClearShopList);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_GIFTBAG_SHOPLIST).ToString(), OnReceiveGiftShopList);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_DAILY_SHOK).ToString(), OnReceiveDailyList);//每日商店数据
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_DAILY_SHOKCLEANUP).ToString(), OnReceiveDailyListCleanUp);  //每日商店清空
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_DAILY_REFRESH_TIME).ToString(), OnRefreshTime);//每日商店 刷新
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_SHOP_AWAKEN).ToString(), OnRefreshAwakenTime);//觉醒商店 刷新
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_HONOR_SHOP_DATA).ToString(), OnReceiveHonorData);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_HONOR_SHOP_BUY).ToString(), OnReceiveHonorShopBuy);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_HONOR_REFRESH).ToString(), OnReceiveHonorRefresh);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_GET_SHOPLIST_MENU).ToString(), OnReceiveShopListMenu);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_GET_SHOPLIST_GOODS).ToString(), OnReceiveShopListGoods);
        BroadcastMsg.Instance.AddListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_GET_SHOPLIST_CLEAR).ToString(), OnReceiveShopListClear);
    }

    /// <summary>
    /// Mirror of AddListener, with the same keys, generic types and handlers in the same order.
    /// </summary>
    public override void ReleaseListener()
    {
        BroadcastMsg.Instance.ReleaseListener<Object>(Convert.ToUInt16(MSG.PRIVATEROOM_CREAT).ToString(), OnCreateRoomCh);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_SHOPDATA_LIST).ToString(), OnReceiveShopData);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_SHOP_BUYGOODS).ToString(), OnReceiveBuyGoods);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_EXCHANGECOIN).ToString(), OnExchangeCoin);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_SHOP_LIST).ToString(), OnReceiveShopList);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_CLEAR_SHOPLIST).ToString(), OnReceiveClearShopList);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_GIFTBAG_SHOPLIST).ToString(), OnReceiveGiftShopList);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_DAILY_SHOK).ToString(), OnReceiveDailyList);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_DAILY_SHOKCLEANUP).ToString(), OnReceiveDailyListCleanUp);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_DAILY_REFRESH_TIME).ToString(), OnRefreshTime);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_SHOP_AWAKEN).ToString(), OnRefreshAwakenTime);//觉醒商店 刷新
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_HONOR_SHOP_DATA).ToString(), OnReceiveHonorData);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_HONOR_SHOP_BUY).ToString(), OnReceiveHonorShopBuy);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_HONOR_REFRESH).ToString(), OnReceiveHonorRefresh);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_GET_SHOPLIST_MENU).ToString(), OnReceiveShopListMenu);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_GET_SHOPLIST_GOODS).ToString(), OnReceiveShopListGoods);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(Convert.ToUInt16(MSG.RECEIVE_GET_SHOPLIST_CLEAR).ToString(), OnReceiveShopListClear);
    }

    /// <summary>
    /// Clearing Instance means the next Instance read constructs a new proxy, so all cached shop
    /// data is dropped.
    /// </summary>
    public override void End()
    {
        base.End();
        ProxyShopStore.Instance = null;
    }

    /// <summary>
    /// Both d and totalTime hold the same frame delta. There is no lower bound here: for example,
    /// dailyleftime 0.3 minus 0.5 gives -0.2, which the int cast truncates to 0, and the next
    /// frames give negative values.
    /// </summary>
    public override void Update()
    {
        base.Update();
        float d = Time.deltaTime;
        float totalTime = Time.deltaTime;
        if (refreshTime != null)
        {
            dailyleftime -= d;
            refreshTime.leftTime = ((int)dailyleftime);
        }
        if (refreshAwakenTime != null)
        {
            awakenleftime -= totalTime;

            refreshAwakenTime.lefttime = (int)awakenleftime;

        }
        // Also ticks the honor-shop refresh countdown, which unlike the two above is clamped at
        // zero.
        UpdateAutoRefreshDownCountLogic();
    }

    /// <summary>
    /// Builds a create-room request from the key's string form; the object is not kept.
    /// </summary>
    private void OnCreateRoomCh(Object key)
    {
        NetSendCreateRoomCh send = new NetSendCreateRoomCh(key.ToString());
    }
    /// <summary>
    /// Appends every message without de-duplication; FindMsgReceiveShopData returns the earliest
    /// entry with a matching ShopId.
    /// </summary>
    private void OnReceiveShopData(MsgBase msg)
    {
        MsgReceiveShopData backMsg = msg as MsgReceiveShopData;
        AllShopGoodsDatas.Add(backMsg);
    }
    /// <summary>
    /// First upserts every shop entry by ShopID. A second pass then builds a Uibase for each entry
    /// whose ItemID is a gift id in shopGiftList. For example, a shop entry with ItemID 900 and a
    /// gift 900 yields giftDictionary[900] built from that gift.
    /// </summary>
    private void OnReceiveShopList(MsgBase msg)
    {
        MsgReceiveShopDataList backMsg = msg as MsgReceiveShopDataList;
        // The cast result is not checked, so a message of another type would throw here.
        foreach (ShopData shopdata in backMsg.ShopDic.Values)
        {
            ShopList[shopdata.ShopID] = shopdata;
        }
        //现在礼包改为统一化的商店内容了
        foreach (ShopData shopdata in backMsg.ShopDic.Values)
        {
            if (shopGiftList.ContainsKey(shopdata.ItemID))
            {
                //如果包含礼包 那么虚构一个uibase
                Uibase gift = new Uibase();
                gift.id = shopGiftList[shopdata.ItemID].ShopGiftbagId;
                gift.quality = shopGiftList[shopdata.ItemID].quality;
                gift.weaponsoft = shopGiftList[shopdata.ItemID].classType;
                gift.subclass = shopGiftList[shopdata.ItemID].SubClassType;
                gift.canuse = shopGiftList[shopdata.ItemID].canuse;
                gift.name = shopGiftList[shopdata.ItemID].name;
                // The sprite name is derived from the gift's Title through
                // GameStaticData.GetNormalName.
                gift.spriteid = GameStaticData.GetNormalName(shopGiftList[shopdata.ItemID].Title);
                gift.description = shopGiftList[shopdata.ItemID].description;
                // An existing entry is replaced, so a re-sent shop list refreshes the fabricated
                // gift data instead of throwing on a duplicate key.
                if (_giftDictionary.ContainsKey(shopdata.ItemID))
                {
                    _giftDictionary[shopdata.ItemID] = gift;
                }
                else
                {
                    _giftDictionary.Add(shopdata.ItemID, gift);
                }
            }
        }
    }
    private void OnReceiveClearShopList(MsgBase msg)
    {

    }
    /// <summary>
    /// Stores each gift by its ShopGiftbagId, replacing any earlier entry with that id, and also
    /// appends it to _giftList.
    /// </summary>
    private void OnReceiveGiftShopList(MsgBase msg)
    {
        MsgShopGiftData backMsg = msg as MsgShopGiftData;

        foreach (ShopGiftData gift in backMsg.shopDictionary.Values)
        {
            shopGiftList[gift.ShopGiftbagId] = gift;
            _giftList.Add(gift);
        }
    }
    /// <summary>
    /// 每日限时商店数据
    /// </summary>
    /// <param name="msg"></param>
    private void OnReceiveDailyList(MsgBase msg)
    {
        // Fills both daily collections, then broadcasts UPDATE_SHOP_DAILY once per message so the
        // HUD can redraw.
        MsgShopDailyData backMsg = msg as MsgShopDailyData;
        foreach (ShopData shopdata in backMsg.ShopDic.Values)
        {
            dailyList[shopdata.ShopID] = shopdata;
            _dailyList.Add(shopdata);
        }
        BroadcastMsg.Instance.Broadcast(MSG_HUD.UPDATE_SHOP_DAILY.ToString());
    }
    /// <summary>
    /// 每日商店清空
    /// </summary>
    /// <param name="msg"></param>
    private void OnReceiveDailyListCleanUp(MsgBase msg)
    {
        // backMsg is not used; receiving the message is enough to empty both daily collections and
        // tell the HUD through CLEAN_UP_SHOP_DAILY.
        MsgClearDailyShopListInit backMsg = msg as MsgClearDailyShopListInit;
        dailyList.Clear();
        _dailyList.Clear();
        BroadcastMsg.Instance.Broadcast(MSG_HUD.CLEAN_UP_SHOP_DAILY.ToString());
    }
    /// <summary>
    /// 每日商店倒计时
    /// </summary>
    /// <param name="msg"></param>
    private void OnRefreshTime(MsgBase msg)
    {
        // If the message is not a MsgDailyShopRefreshTime, refreshTime becomes null and Update
        // stops the daily countdown.
        refreshTime = msg as MsgDailyShopRefreshTime;
        if (refreshTime != null)
        {
            dailyleftime = refreshTime.leftTime;
        }
    }
    /// <summary>
    /// 觉醒商店倒计时
    /// </summary>
    /// <param name="msg"></param>
    private void OnRefreshAwakenTime(MsgBase msg)
    {
        // Only the message's type matters here; the countdown comes from _nShopList. If several
        // LimitType 6 entries exist, the last one wins. If none exist, awakenleftime keeps its
        // previous value.
        refreshAwakenTime = msg as MsgReceiveShopDataList;
        if (null != refreshAwakenTime)
        {
            // Goes through Instance, which is this object unless End has replaced the singleton.
            List<ShopData> list = ProxyShopStore.Instance.GetAllShopDataList;
            int length = list.Count;
            for (int i = 0; i < length; i++)
            {
                ShopData data = list[i];
                if (null != data && data.LimitType == 6)
                {
                    awakenleftime = data.leftTime;
                }
            }
        }
    }
    /// <summary>
    /// 获取单个礼包
    /// </summary>
    /// <param name="Id">id号</param>
    /// <returns>该礼包数据</returns>
    public ShopGiftData GetShopGiftById(int Id)
    {
        // Returns null for an unknown id instead of throwing.
        if (shopGiftList.ContainsKey(Id))
        {
            return shopGiftList[Id];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Result 0 is success. The handler finds the bought entry in ShopList, builds a reward popup
    /// and returns silently if GoodsId is not cached. Every other code maps to a tip, a queued
    /// message or a dialog, and codes not listed show nothing.
    /// </summary>
    private void OnReceiveBuyGoods(MsgBase msg)
    {
        MsgShopBuyGoods backMsg = msg as MsgShopBuyGoods;
        if (backMsg.Result == 0)
        {
            #region  购买成功
            // Reward layout passed to ShowPropReward: slot 0 holds 0, slot 1 the item array and
            // slot 2 the ServerId.
            object[] reward = new object[3];

            reward[0] = 0;

            Dictionary<int, int> itemDict = new Dictionary<int, int>();

            ShopData shopData = null;
            foreach (ShopData tmp in ProxyShopStore.Instance.ShopList.Values)
            {
                if (tmp.ShopID == backMsg.GoodsId)
                {
                    shopData = tmp;
                    break;
                }
            }

            if (shopData == null)
            {
                return;
            }

            TipsUibase uibase = new TipsUibase();
            // Fills uibase with the display data for the shop entry's ItemID.
            EquipTool.GetTipsUIBaseByID(shopData.ItemID, ref uibase);
            if (uibase.uibase.weaponsoft == 1 ||
                uibase.uibase.weaponsoft == 2 ||
                uibase.uibase.weaponsoft == 5 ||
                uibase.uibase.weaponsoft == 4 ||
                uibase.uibase.weaponsoft == 13 ||
                uibase.uibase.weaponsoft == 3
                )
            {
                // Quantity is the per-purchase count times the purchased count; for example,
                // ItemCount 5 bought 3 times gives 15.
                itemDict.Add(shopData.ItemID, shopData.ItemCount * backMsg.GoodsCount);
            }
            else
            {
                itemDict.Add(shopData.ItemID, shopData.ItemCount * backMsg.GoodsCount);
            }


            // itemDict holds one key here, so the array has one slot, holding the same uibase
            // instance with num set to the quantity.
            object[] itemUpdateList = new object[itemDict.Count];
            int j = 0;
            foreach (KeyValuePair<int, int> kvp in itemDict)
            {
                uibase.num = kvp.Value;
                itemUpdateList[j] = uibase;
                j++;
            }

            reward[1] = itemUpdateList;
            reward[2] = backMsg.ServerId;

            TipPropSubWin.ShowPropReward(reward, null);
            #endregion
        }
        else if (backMsg.Result == 1)//配置表配置错误
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_1) }, null, null);
        }
        else if (backMsg.Result == 2)//该商品今天购买次数已达最大次数 不可购买
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_2) }, null, null);
        }
        else if (backMsg.Result == 3)//在该商店购买的次数已经达到最大次数，不可购买
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_3) }, null, null);
        }
        else if (backMsg.Result == 4)//此物品消耗的货币不足，无法购买商品
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_4) }, null, null);
        }
        else if (backMsg.Result == 5)//背包已满，无法购买商品
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_5) }, null, null);
        }
        else if (backMsg.Result == 6)//炼金材料已满，无法购买商品
        {
            // Unlike most codes, this one goes to the InfoQueue instead of a tip box.
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_6));
        }
        else if (backMsg.Result == 7)//钻石不足，无法购买该商品
        {
            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
        }
        else if (backMsg.Result == 8)//该商品售价错误
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_8) }, null, null);
        }
        else if (backMsg.Result == 9)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_9) }, null, null);
        }
        else if (backMsg.Result == 10)
        {
            // Shows a dialog box; confirming it calls SureExchangeDiamond.
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_10) }, SureExchangeDiamond, null);
        }
        else if (backMsg.Result == 16)
        {
            // Looks up the text by a literal key string instead of a LanguageKey constant.
            InfoQueue.I.Enqueue(LanguageManager.GetText("NEWWINSHOP_TIP_BUYGOODS_16"));
        }
    }

    /// <summary>
    /// Opens the recharge UI only when the player proxy allows recharge; otherwise confirming the
    /// dialog does nothing.
    /// </summary>
    private void SureExchangeDiamond(object obj)
    {
        if (ProxyPlayer.Instance.ShowRechargeAble())
        {
            UITools.ShowRecharge();
        }
    }

    /// <summary>
    /// Linear scan of AllShopGoodsDatas; returns null when no message has this ShopId.
    /// </summary>
    public MsgReceiveShopData FindMsgReceiveShopData(int shopId)
    {
        foreach (var tmp in AllShopGoodsDatas)
        {
            if (tmp.ShopId == shopId)
            {
                return tmp;
            }
        }
        return null;
    }
    /// <summary>
    /// Result 0 formats the success text with the Gold amount from the exchange config entry for
    /// the message's ShopId. Results 1 and 2 show fixed tips, and 3 shows the diamond-shortage
    /// prompt.
    /// </summary>
    private void OnExchangeCoin(MsgBase msg)
    {
        MsgReceiveExchangeCoin backMsg = msg as MsgReceiveExchangeCoin;
        if (backMsg.Result == 0)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYCOIN_0), XmlsManager.Inst._exchangeData.ExchangeDataDict[backMsg.ShopId].Gold.ToString()) }, null, null);
        }
        else if (backMsg.Result == 1)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYCOIN_1) }, null, null);
        }
        else if (backMsg.Result == 2)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYCOIN_2) }, null, null);
        }
        else if (backMsg.Result == 3)
        {
            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
        }
    }

    /// <summary>
    /// Returns the first entry with this ItemID in ShopList's enumeration order, or null. If
    /// several shop entries sell the same item, which one is returned is not fixed by the key.
    /// </summary>
    public ShopData GetShopDataByItemId(int itemId)
    {
        ShopData shopData = null;
        foreach (ShopData data in ShopList.Values)
        {
            if (data.ItemID == itemId)
            {
                shopData = data;
                break;
            }
        }
        return shopData;
    }

    /// <summary>
    /// Direct key lookup in ShopList; null when absent.
    /// </summary>
    public ShopData GetShopDataByShopId(int ShopId)
    {
        if (ShopList.ContainsKey(ShopId))
        {
            return ShopList[ShopId];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns without sending if shopData is null. BuyType 3 goes to the honor-shop request, which
    /// carries only the ShopId, so count is ignored. Other types send ReqShopBuyGoods, and count is
    /// used only when the item config has batchuse 1. For example, count 5 on an item without
    /// batchuse sends 1.
    /// </summary>
    public void BuyGoods(Uibase dataItem, ShopData shopData, int count = 1)
    {
        if (shopData == null)
        {
            return;
        }
        Item item = XmlsManager.Inst.item.getDataById(shopData.ItemID);
        if (shopData.BuyType == 3)
        {
            new NetSendHonorShopBuy(new ReqHonorShopBuy() { ShopId = shopData.ShopID });
        }
        else
        {
            ReqShopBuyGoods send = new ReqShopBuyGoods();

            send.UserId = GameProData.Inst().player.me.playerID;
            send.GoodsId = shopData.ShopID;
            if (item != null && item.batchuse == 1)
            {
                send.GoodsCount = count;
            }
            else
            {
                send.GoodsCount = 1;
            }

            NetSendShopBuyGoods backMsg = new NetSendShopBuyGoods(send);
        }
    }
    /// <summary>
    /// Sends a ReqFightItemCount for the given item id and count; length is narrowed to ushort, and
    /// list is handed to the sender alongside the request.
    /// </summary>
    public void UserItem(Uibase uibase, int count = 1, int index = 0, int length = 0, List<Box> list = null)
    {
        NetSendFightItemCount backMsg = new NetSendFightItemCount(new ReqFightItemCount
        {
            UserId = GameProData.Inst().player.me.playerID,
            ItemId = uibase.id,
            ItemCount = count,
            Index = index,
            length = (ushort)length,
        }, list);
    }

    /// <summary>
    /// Clamped at zero, so a value of 0.5 after a 0.7 second frame becomes 0 instead of negative.
    /// </summary>
    public void UpdateAutoRefreshDownCountLogic()
    {
        RefreshDownCount -= Time.deltaTime;
        if (RefreshDownCount < 0) RefreshDownCount = 0;
    }
    /// <summary>
    /// Last honor-shop message received, kept as received; the goods in it are also copied into
    /// ShopList.
    /// </summary>
    public MsgHonorShopData MsgHonorShopData;
    /// <summary>
    /// Seconds until the honor shop auto-refreshes, seeded from the server and ticked down by
    /// UpdateAutoRefreshDownCountLogic.
    /// </summary>
    public float RefreshDownCount;

    /// <summary>
    /// Replaces all honor goods: old BuyType 3 entries are removed first, and then each goods entry
    /// with a non-zero ShopId becomes a ShopData with BuyType 3 and Page -1. The handler then
    /// broadcasts UPDATE_HONOR_SHOP_DATA.
    /// </summary>
    private void OnReceiveHonorData(MsgBase msg)
    {
        MsgHonorShopData = msg as MsgHonorShopData;
        // The cast is not null-checked, so a message of another type throws here.
        RefreshDownCount = MsgHonorShopData.RefreshDownCount;
        RemoveHonorShopDatas();
        foreach (var goodsData in MsgHonorShopData.GoodDatas)
        {
            // A ShopId of 0 marks an empty slot and is skipped.
            if (goodsData.ShopId == 0) continue;
            ShopData shopData = new ShopData();
            shopData.ShopID = goodsData.ShopId;
            shopData.ItemID = goodsData.GoodsId;
            shopData.ItemCount = goodsData.Number;
            shopData.BuyType = 3;
            // Param0 goes into BuyPrice and the honor cost into CurBuyPrice.
            shopData.BuyPrice = goodsData.Param0;
            shopData.CurBuyPrice = goodsData.NeedHonorValue;
            shopData.Page = -1;
            shopData.RemainTime = goodsData.remainTime;
            ShopList[shopData.ShopID] = shopData;
        }
        BroadcastMsg.Instance.Broadcast(MSG_HUD.UPDATE_HONOR_SHOP_DATA.ToString());
    }

    /// <summary>
    /// On success the entry is removed from ShopList first, then the reward is shown from the
    /// honorshop config; if that config row is missing, no reward tip appears but the removal still
    /// stands.
    /// </summary>
    private void OnReceiveHonorShopBuy(MsgBase msg)
    {
        MsgHonorShopBuy backMsg = msg as MsgHonorShopBuy;
        if (backMsg.ErrorId == 0)
        {
            if (ShopList.ContainsKey(backMsg.ShopId)) ShopList.Remove(backMsg.ShopId);
            Honorshop webdata = XmlsManager.Inst.honorshop.GetDataById(backMsg.ShopId);
            if (webdata == null) return;
            Common.TipReward(new Dictionary<int, int> { { webdata.item, webdata.num } }, backMsg.ServerId);
        }
        else if (backMsg.ErrorId == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_1));
        }
        else if (backMsg.ErrorId == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_2));
        }
        else if (backMsg.ErrorId == 3)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_8));
        }
    }

    /// <summary>
    /// The ids are collected first because removing from a Dictionary while enumerating its Values
    /// throws InvalidOperationException.
    /// </summary>
    private void RemoveHonorShopDatas()
    {
        List<int> removeids = new List<int>();
        foreach (var shop in ShopList.Values)
        {
            if (shop.BuyType == 3)
            {
                removeids.Add(shop.ShopID);
            }
        }

        foreach (var id in removeids)
        {
            ShopList.Remove(id);
        }
    }

    /// <summary>
    /// On success, all honor entries are removed, so the honor shop in ShopList stays empty until
    /// OnReceiveHonorData fills it again. Error codes 1 to 4 show queued messages or the diamond
    /// prompt.
    /// </summary>
    private void OnReceiveHonorRefresh(MsgBase msg)
    {
        MsgHonorShopRefresh backMsg = msg as MsgHonorShopRefresh;
        if (backMsg.ErrorId == 0)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("PROXYSHOPSTORE_TIP_1"));
            RemoveHonorShopDatas();
        }
        else if (backMsg.ErrorId == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_1));
        }
        else if (backMsg.ErrorId == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_12));
        }
        else if (backMsg.ErrorId == 3)
        {
            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
        }
        else if (backMsg.ErrorId == 4)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIP_BUYGOODS_14));
        }
    }
    /// <summary>
    /// Appends each goods message; a repeated ShopId adds a second entry, and lookups return the
    /// first one.
    /// </summary>
    private void OnReceiveShopListGoods(MsgBase msg)
    {
        MsgReceiveShopListGoods backMsg = msg as MsgReceiveShopListGoods;
        if (backMsg != null)
        {
            _ShopGoodsList.Add(backMsg);
        }
    }
    /// <summary>
    /// Appends each menu message; entries stay until OnReceiveShopListClear.
    /// </summary>
    private void OnReceiveShopListMenu(MsgBase msg)
    {
        MsgReceiveShopListMenu backMsg = msg as MsgReceiveShopListMenu;
        if (backMsg != null)
        {
            _ShopMenuList.Add(backMsg);
        }
    }
    /// <summary>
    /// Empties both server list caches together so goods and menus stay in step.
    /// </summary>
    private void OnReceiveShopListClear(MsgBase msg)
    {
        if (_ShopGoodsList != null)
        {
            _ShopGoodsList.Clear();
        }
        if (_ShopMenuList != null)
        {
            _ShopMenuList.Clear();
        }
    }
    /// <summary>
    /// Linear scan; returns the first goods message with this ShopId, or null.
    /// </summary>
    public MsgReceiveShopListGoods GetServerShopListByShopId(int ShopId)
    {
        for (int i = 0; i < _ShopGoodsList.Count; i++)
        {
            MsgReceiveShopListGoods backDta = _ShopGoodsList[i];
            if (backDta.ShopId == ShopId)
            {
                return backDta;
            }
        }
        return null;
    }
    /// <summary>
    /// Collects every menu message whose groupId equals type, in arrival order, into a new array;
    /// the array is empty when none match.
    /// </summary>
    public MsgReceiveShopListMenu[] GetServerMenuByType(int type)
    {
        List<MsgReceiveShopListMenu> listMeun = new List<MsgReceiveShopListMenu>();
        for (int i = 0; i < _ShopMenuList.Count; i++)
        {
            MsgReceiveShopListMenu backDta = _ShopMenuList[i];
            if (backDta.groupId == type)
            {
                listMeun.Add(backDta);
            }
        }
        return listMeun.ToArray();
    }

    /// <summary>
    /// Returns a new list of _nShopList entries on the given Page, skipping null entries.
    /// </summary>
    public List<ShopData> GetShopIDListByHomePage(int PageId)
    {
        List<ShopData> shopList = new List<ShopData>();
        for (int i = 0; i < _nShopList.Count; i++)
        {
            ShopData backData = _nShopList[i];
            if (backData != null && PageId == backData.Page)
            {
                shopList.Add(backData);
            }
        }
        return shopList;
    }
    /// <summary>
    /// Same filter as the page lookup, but matching on Identify.
    /// </summary>
    public List<ShopData> GetServerShopListByMarkId(int MarkId)
    {
        List<ShopData> shopList = new List<ShopData>();
        for (int i = 0; i < _nShopList.Count; i++)
        {
            ShopData backData = _nShopList[i];
            if (backData != null && MarkId == backData.Identify)
            {
                shopList.Add(backData);
            }
        }
        return shopList;
    }
    /// <summary>
    /// Returns the first _nShopList entry with this ShopID, or null when none matches.
    /// </summary>
    public ShopData GoodDataByShopId(int shopId)
    {
        for (int i = 0; i < _nShopList.Count; i++)
        {
            ShopData shopData = _nShopList[i];
            if (shopId == shopData.ShopID)
            {
                return shopData;
            }
        }
        return null;
    }
}
