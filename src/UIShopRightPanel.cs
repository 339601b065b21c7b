/*
 * Drives the right-hand side of the shop window. The top-level tabs and the daily, store, awaken
 * and PM buttons all go through OnClickItem, which takes the page id from the clicked object's
 * name, switches which content roots are visible, and then either fills the goods lists directly
 * or builds sub-menu entries whose clicks go to OnClickItemShowShopList. Goods are grouped into
 * rows of three and passed to whichever of HotShopList and scrollList has an active root. _State
 * and the last clicked objects let a buy-type popup change, or a daily-shop broadcast handled in
 * Update, replay the current selection. UIShopRightTitlePart shows the title and countdown for the
 * daily and awaken shops.
 */
using System.Collections.Generic;
using UnityEngine;
using CSUI;

public class UIShopRightPanel : MonoBehaviour
{
    /// <summary>
    /// Message id for the daily shop broadcast; its string form is the listener key, so Start and
    /// OnDestroy must use the same value.
    /// </summary>
    private const ushort ShopDailyMsgId = 7420;

    public UINodePart NodePart=new UINodePart();
    private List<UIItemelement> _gridItemList;
    private List<UIItemelement> _MenuTypeList;
    public UIGrid GoodsType;
    public UIGrid picGrid;
    public GameObject labGameobj;
    public GameObject picGameobj;
    public UIShopListPanel HotShopList;
    public Callback<ShopData> onCallback;
    public Callback onOpenRight;
    public UIGrid menuGrid;
    public GameObject menuPerfab;
    public GameObject menuTabobj;
    public UIShopListPanel scrollList;
    public GameObject pageHomeRoot;
    public GameObject scrollviewRoot;
    public GameObject PmRoot;
    private ShopType type;
    /// <summary>
    /// Holds 1 when the last selection came from OnClickItem (_objlogic) and 2 when it came from a
    /// sub-menu entry (_objlogicMine); OnChangePopupList replays the matching click.
    /// </summary>
    private int _State;
    public GameObject DailyDealBtn;
    public GameObject StoreShopBtn;
    public GameObject AwakenBtn;
    public GameObject PmShopBtn;
    public UIDetailsPanel UIDetailsPanel;
    public GameObject HotSellRoot;
    public GameObject DailySellRoot;
    private int _tab;
    private bool isUpdateUIequipTips;
    private bool isUpdatePm;
    private GameObject _objlogic;
    private GameObject _objlogicMine;
    public UIShopRightTitlePart titlePart =new UIShopRightTitlePart();  
    private void Start()
    {
        InitWinData();
        // Paired with the release in OnDestroy, which passes the same key and method.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(ShopDailyMsgId.ToString(), UpdateUIequipTips);            
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(ShopDailyMsgId.ToString(), UpdateUIequipTips);
    }    

    void OnEnable()
    {
       
    }
    void OnDisable()
    {
        // Clears the shared activity flag whenever the panel is hidden, so the next OnClickItem
        // selects the first sub-menu entry unless something sets the flag again.
        ShopUtility.IsactivityOpen = false;
    }

    void InitWinData()
    {
        // InitListTab ends by clicking the first tab, so that first page loads before
        // ShopUtility.buyType is reset to All below.
        RegisterEvent();
        InitListTab();
        InitPicList();
        UIDetailsPanel.gameObject.SetActive(false);
        type = ShopType.StoreShop;
        ShopUtility.buyType = BuyType.All;
        _State = 1;
    }

    public UIPopupList_ND mBuyTypePopup;

    void RegisterEvent()
    {
        // Each button is named after its page id because OnClickItem reads the id back with
        // int.Parse on the clicked object's name; a non-numeric name would throw there.
        DailyDealBtn.name = (int)ItemUIActionType.OpenPageType.DAILY_SHOP + "";
        UIEventListener.Get(DailyDealBtn).onClick = (a) =>
        {
            Invoke_DailyClick();
        };

        StoreShopBtn.name = (int)ItemUIActionType.OpenPageType.STORE_SHOP + "";
        UIEventListener.Get(StoreShopBtn).onClick = (a) =>
        {
            Invoke_StoreClick();
        };

        AwakenBtn.name = (int)ItemUIActionType.OpenPageType.AWAKEN_SHOP + "";
        UIEventListener.Get(AwakenBtn).onClick = (a) =>
        {
            Invoke_AwakenClick();
        };

        PmShopBtn.name = (int)ItemUIActionType.OpenPageType.PM_SHOP + "";
        UIEventListener.Get(PmShopBtn).onClick = (a) =>
        {
            Invoke_PmClick();
        };
        titlePart.InitEvent();

        // Entries are added in the order All, Gold, Diamond, and OnChangePopupList maps the
        // selected text back to a BuyType by matching these same language strings.
        EventDelegate.Add(mBuyTypePopup.onChange, OnChangePopupList);
        mBuyTypePopup.items.Clear();
        mBuyTypePopup.items.Add(LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_0));
        mBuyTypePopup.items.Add(LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_1));
        mBuyTypePopup.items.Add(LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_2));
    }
    void Update()
    {
        NodePart.OnUpdate();
        titlePart.OnUpdate();
        // The broadcast handler only sets flags. The refresh runs here in the frame loop, and each
        // flag is cleared before its click is replayed, so one message gives one refresh.
        if (isUpdateUIequipTips)
        {
            isUpdateUIequipTips = false;
            if (_tab == (int)ItemUIActionType.OpenPageType.DAILY_SHOP)
            {
                OnClickItem(DailyDealBtn.gameObject);
            }
            else if (_tab == (int)ItemUIActionType.OpenPageType.AWAKEN_SHOP)
            {
                OnClickItem(AwakenBtn.gameObject);
            }
        }
        if (isUpdatePm)
        {
            isUpdatePm = false;
            OnClickItem(PmShopBtn.gameObject);
        }
    }

    void InitListTab()
    {

        // Number of top-level tabs; tabs and socketIndex below are matched by position, and each
        // needs exactly this many entries.
        int index = 7;

        _gridItemList = new List<UIItemelement>();
        _MenuTypeList = new List<UIItemelement>();
        string[] tabs = new string[] { LanguageManager.GetText(LanguageKey.NEWWINSHOP_TAB_0), LanguageManager.GetText(LanguageKey.NEWWINSHOP_TAB_1),
        LanguageManager.GetText(LanguageKey.NEWWINSHOP_TAB_6), LanguageManager.GetText(LanguageKey.NEWWINSHOP_TAB_2),LanguageManager.GetText( LanguageKey.NEWWINSHOP_TAB_3), LanguageManager.GetText(LanguageKey.NEWWINSHOP_TAB_4),
         LanguageManager.GetText(LanguageKey.NEWWINSHOP_TAB_5)};
        int[] socketIndex = { (int)ItemUIActionType.OpenPageType.STORE_SHOP, (int)ItemUIActionType.OpenPageType.CONSUME_SHOP ,(int)ItemUIActionType.OpenPageType.DISCONSUME_SHOP, (int)ItemUIActionType.OpenPageType.EXCHANGE_SHOP,(int)ItemUIActionType.OpenPageType.VIP_SHOP, (int)ItemUIActionType.OpenPageType.BATTLE_SHOP,(int)ItemUIActionType.OpenPageType.PVPSCORRSHOP };

        UIItemelement _itemBase = null;
        for (int i = 0; i < index; i++)
        {
            _itemBase = ShopUtility.CreateTabItem(GoodsType, labGameobj);
            _gridItemList.Add(_itemBase);
        }

        GoodsType.enabled = true;
        for (int i = 0; i < _gridItemList.Count; i++)
        {
            _gridItemList[i].InitShow(tabs[i], OnClickItem);
            _gridItemList[i].InitData(socketIndex[i], tabs[i]);
            _gridItemList[i].gameObject.SetActive(true);
            _gridItemList[i].name = string.Format("{0}", socketIndex[i]);
        }
        TabfirstClick();
    }

    void InitPicList()
    {
        int index = 3;
        string[] spritePath = new string[] { "shop_advertising01", "shop_advertising02", "shop_advertising03" };
        UIItemelement _itemBase = null;
        for (int i = 0; i < index; i++)
        {
            _itemBase = ShopUtility.CreateTabItem(picGrid, picGameobj.gameObject);
            _itemBase.InitPicMaterial(spritePath[i]);
        }
        NodePart.Init(index, picGrid.GetChildList().ToArray());
        picGrid.enabled = true;
    }


    void InitShopItemList(List<ShopData> ShopList)
    {
        // Splits the goods into rows of three. For 7 items, _groupNum = (7 - 1) / 3 + 1 = 3, which
        // gives rows of 3, 3 and 1. A null or empty list yields no rows, and the empty group list
        // is still passed to the visible list.
        List<List<ShopData>> _goodsGroupList = new List<List<ShopData>>();
        if (ShopList != null && ShopList.Count > 0)
        {
            int _columnNum = 3;
            int _groupNum = (ShopList.Count - 1) / _columnNum + 1;
            for (int i = 0; i < _groupNum; i++)
            {
                List<ShopData> _goodsList = null;
                _goodsList = new List<ShopData>();
                for (int j = 0; j < _columnNum; j++)
                {
                    int indexNum = i * _columnNum + j;
                    if (indexNum < ShopList.Count)
                    {
                        _goodsList.Add(ShopList[indexNum]);
                    }
                }

                if (_goodsList != null || _goodsList.Count > 0)
                {
                    _goodsGroupList.Add(_goodsList);
                }
            }
        }


        // Only a list whose root is currently active receives the rows, so callers set root
        // visibility first, as OnClickItem and OnClickItemShowShopList do.
        if (HotShopList != null && pageHomeRoot.activeSelf)
        {
            HotShopList.Init(_goodsGroupList);
            HotShopList.ResetList();
            HotShopList.onCallback = OnCallback;
        }
        if (scrollList != null && scrollviewRoot.activeSelf)
        {
            scrollList.Init(_goodsGroupList);      
            scrollList.ResetList();
            scrollList.onCallback = OnCallback;       
        }
    }

    void OnCallback(ShopData data)
    {
        if (data != null)
        {
            if (onCallback != null)
                onCallback(data);
        }
    }
    void TabfirstClick()
    {
        // Checks the first tab's toggle and runs its click, so the panel opens on the STORE_SHOP
        // page, which is socketIndex[0].
        _gridItemList[0].GetComponent<UIToggle>().value = true;
        OnClickItem(_gridItemList[0].gameObject);
    }
    void UpdateUIequipTips(MsgBase msg)
    {
        // Only MsgShopDailyData messages act here, because other messages fail the cast. Daily and
        // awaken pages share one flag, PM pages use the other, and any other page ignores the
        // message.
        MsgShopDailyData data = msg as MsgShopDailyData;
        if (data != null)
        {
            if (_tab == (int)ItemUIActionType.OpenPageType.DAILY_SHOP || _tab == (int)ItemUIActionType.OpenPageType.AWAKEN_SHOP)
            {
                isUpdateUIequipTips = true;
            }
            else if (_tab == (int)ItemUIActionType.OpenPageType.PM_SHOP)
            {
                isUpdatePm = true;
            }
        }
    }


    void Invoke_DailyClick()
    {
        type = ShopType.DailyShop;
        // onOpenRight is called without a null check, so the owner must assign it before any of
        // these buttons is clicked.
        onOpenRight();

        OnClickItem(DailyDealBtn.gameObject);

        titlePart.RefreshUI(WinVipNoticePanel.NoticeType.DailyShop);
    }

    void Invoke_AwakenClick()
    {
        type = ShopType.AwakenShop;
        onOpenRight();

        OnClickItem(AwakenBtn.gameObject);

        titlePart.RefreshUI(WinVipNoticePanel.NoticeType.AwakenShop);
    }

    void Invoke_StoreClick()
    {
        type = ShopType.StoreShop;
        onOpenRight();

         OnClickItem(StoreShopBtn.gameObject);
        // The store button and the first top-level tab share the STORE_SHOP page id, so the first
        // tab's toggle is checked to match.
        _gridItemList[0].GetComponent<UIToggle>().value = true;
    }

    void Invoke_PmClick()
    {
        type = ShopType.PmShop;
        onOpenRight();

        // The title is not refreshed here, so the title part keeps the notice type of the last
        // daily or awaken page.
        OnClickItem(PmShopBtn.gameObject);
    }

    void OnClickItem(GameObject go)
    {
        if (go == null)
        {
            Debug.LogError("Click item ,but item is Null!!");
            return;
        }
        // _objlogic and _State are recorded before anything else so that a buy-type change can
        // replay this exact click.
        _objlogic = go;
        _State = 1;
        _tab = int.Parse(go.name);
        List<MsgReceiveShopListMenu> needMenu = ShopUtility.filterShopMenuTab(_tab);
        int count = needMenu.Count;
        menuTabobj.SetActive(count > 0 ? true : false);
        // Visibility by page: STORE_SHOP shows the home page with the hot-sell block. DAILY_SHOP
        // and AWAKEN_SHOP show the scroll list with the daily block. PM_SHOP shows the scroll list
        // and PmRoot with neither sell block, and every other page shows the scroll list with the
        // hot-sell block.
        if (_tab != (int)ItemUIActionType.OpenPageType.STORE_SHOP)
        {
            scrollviewRoot.SetActive(true);
            pageHomeRoot.SetActive(false);
            HotSellRoot.SetActive(false);
            if (_tab == (int)ItemUIActionType.OpenPageType.DAILY_SHOP || _tab == (int)ItemUIActionType.OpenPageType.AWAKEN_SHOP)
            {
                DailySellRoot.SetActive(true);
                HotSellRoot.SetActive(false);
            }
            else
            {
                DailySellRoot.SetActive(false);
                if (_tab != (int)ItemUIActionType.OpenPageType.PM_SHOP)
                {
                    HotSellRoot.SetActive(true);
                    DailySellRoot.SetActive(false);
                }
            }
            PmRoot.SetActive(_tab == (int)ItemUIActionType.OpenPageType.PM_SHOP);
        }
        else
        {
            scrollviewRoot.SetActive(false);
            PmRoot.SetActive(false);
            HotSellRoot.SetActive(true);
            DailySellRoot.SetActive(false);
            pageHomeRoot.SetActive(true);
        }
        if (count <= 0)
        {
            InitShopItemList(ShopUtility.filterShopListData(_tab));
            return;
        }
        UIItemelement _itemBase = null;
        // Menu entries are pooled. All of them are hidden, the pool grows only when this page
        // needs more than exist, and the first count entries are filled and shown. With 2 pooled
        // and count 4, two are created and four shown; a later page with count 1 leaves three
        // hidden.
        for (int i = 0; i < _MenuTypeList.Count; i++)
        {
            _MenuTypeList[i].gameObject.SetActive(false);
        }
        if (count > _MenuTypeList.Count)
        {
            int a = count - _MenuTypeList.Count;
            for (int i = 0; i < a; i++)
            {
                _itemBase = ShopUtility.CreateTabItem(menuGrid, menuPerfab.gameObject);
                _MenuTypeList.Add(_itemBase);
            }
        }
        menuGrid.enabled = true;
        for (int i = 0; i < count; i++)
        {
            if (needMenu[i] != null)
            {
                _MenuTypeList[i].gameObject.SetActive(true);
                _MenuTypeList[i].InitShow(needMenu[i].menuName, OnClickItemShowShopList);
                _MenuTypeList[i].InitData(needMenu[i].menuType, needMenu[i].menuParameter);
            }
        }
        //活动商店特殊要求
        if (ShopUtility.IsactivityOpen)
        {
            // With the activity flag set and more than one entry, the last entry is selected
            // instead of the first, and with exactly one entry nothing is selected here. The
            // scroll list's adaption is recomputed either way.
            int length = count;
            if (length > 1)
            {
                _MenuTypeList[length - 1].GetComponent<UIToggle>().value = true;
                OnClickItemShowShopList(_MenuTypeList[length - 1].gameObject);
            }
            var ad = scrollList.GetComponent<UIAdaptionAdvanced>();
            ad.ReAdaption();
        }
        //非活动
        else if (_MenuTypeList[0] != null)
        {
            _MenuTypeList[0].GetComponent<UIToggle>().value = true;
            OnClickItemShowShopList(_MenuTypeList[0].gameObject);
        }
    }
    void OnClickItemShowShopList(GameObject obj)
    {
        if (obj == null)
        {
            Debug.LogError("Click item ,but item is Null!!");
            return;
        }
        _objlogicMine = obj;
		_State = 2;
        UIItemelement item = obj.GetComponent<UIItemelement>();
        if (item != null)
        {
            // The entry with Index 1 and Param 107 shows the home page root instead of the scroll
            // view. Because of short-circuit evaluation, Param is parsed only when Index is 1, and
            // int.Parse throws then if it is not numeric.
            if (item.Index == 1 &&
                int.Parse(item.Param) == 107)
            {
                scrollviewRoot.SetActive(false);
                pageHomeRoot.SetActive(true);
            }
            else
            {
                scrollviewRoot.SetActive(true);
                pageHomeRoot.SetActive(false);
            }
            List<ShopData> dataList = ShopUtility.GetShopListByType(item.Index, item.Param);
            InitShopItemList(dataList);
        }
    }
    /// <summary>
    /// Counts popup change notifications; the first one is skipped, and only later changes update
    /// the buy type.
    /// </summary>
    int time = 0;
    private void OnChangePopupList()
    {
        time++;
        if(time <= 1)
        {
            return;
        }
        else
        {
            // Matches the selection by Contains against the language texts, checked in the order
            // All, Gold, Diamond; if none matches, the previous buy type stays.
            if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_0)))
                ShopUtility.buyType = BuyType.All;
            else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_1)))
                ShopUtility.buyType = BuyType.Gold;
            else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_TYPE_2)))
                ShopUtility.buyType = BuyType.Diamond;

            // Replays the last selection with the new buy type: _State 1 repeats the top-level
            // click and 2 repeats the sub-menu click.
            if(_State == 1)
            {
                OnClickItem(_objlogic);
            }else if(_State == 2)
            {
                OnClickItemShowShopList(_objlogicMine);

            }
        }
    }
}

[System.Serializable]
public class UIShopRightTitlePart
{
    public UILabel tileName;
    public UISprite BtnNotice;
    public WinVipNoticePanel NoticePanel;
    public UILabel dailyRefreshTime;

    /// <summary>
    /// Remaining seconds, read each frame from ProxyShopStore; for notice types other than daily
    /// and awaken it keeps its last value.
    /// </summary>
    private float _refreshTime = 0.0f;
    WinVipNoticePanel.NoticeType _notype;
    public void InitEvent()
    {
        UIEventListener.Get(BtnNotice.gameObject).onClick = delegate (GameObject a)
        {
            OnBtnNoticeClick();
        };
    }

    public void OnUpdate()
    {
        if (_notype == WinVipNoticePanel.NoticeType.DailyShop)
        {
            _refreshTime = ProxyShopStore.Instance.dailyleftime;
        }
        else if (_notype == WinVipNoticePanel.NoticeType.AwakenShop) 
        {
            _refreshTime = ProxyShopStore.Instance.awakenleftime;
        }
        if (_refreshTime>0)
        {
            UpdateTip(_refreshTime, dailyRefreshTime);
        }
        else
        {
            UpdateTip(0, dailyRefreshTime);
        }
    }

    void UpdateTip(float time, UILabel des)
    {
        // The cast truncates the fraction, so 12.7 seconds is formatted as 12, and a non-positive
        // time arrives here as 0.
        des.text = string.Format("{0}", GTool.FormatTimeDes((int)time));
    }

    void OnBtnNoticeClick()
    {
        if (NoticePanel != null)
        {
            NoticePanel.Show(_notype, string.Empty);
        }
    }

    public void RefreshUI(WinVipNoticePanel.NoticeType noType)
    {
        // Only the daily and awaken types change the title text; any other type only updates
        // _notype, which the countdown and the notice button use.
        _notype = noType;
        if (noType == WinVipNoticePanel.NoticeType.DailyShop)
        {
            tileName.text = LanguageManager.GetText("NEWWINSHOP_DAILYTILE");
        }
        else if (noType == WinVipNoticePanel.NoticeType.AwakenShop)
        { 
            tileName.text = LanguageManager.GetText("NEWWINSHOP_AWAKENTILE");
        }
    }
}
