/*
 * Shows a shop window in one of three modes (store, daily deals, honor exchange) and fills a
 * two-column grid with pooled NewShopItem copies built from ProxyShopStore.Instance.ShopList.
 * InitHud sets which panels are visible for the current mode. ShowGoodsItem maps the chosen
 * category to a SaleType, and InitGridItemData then recycles the shown items, filters the data,
 * places each entry through CreateShopItem and finally starts ReadyReposition. The fields type,
 * _curGoodsType, _subWeaponType and _moneyType together decide the filter. Broadcast handlers
 * registered while the window is enabled rebuild the grid when shop data changes, and the three
 * data handlers ignore messages meant for another mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CSUI.Core;

/// <summary>
/// 新商店界面
/// </summary>
public class NewShopManager : UIBaseWindow
{
    private List<NewShopItem> _shopList = new List<NewShopItem>();

    /// <summary>
    /// Selected category; ShowGoodsItem switches on it, and None_Type falls back to the hot-sell
    /// list.
    /// </summary>
    private StoreType _curGoodsType = StoreType.None_Type;
    /// <summary>
    /// Static, so the value outlives the window object; OnDestroy writes the scroll view's x
    /// position into it.
    /// </summary>
    private static float _shopOffset;           // 商品滚动条的偏移量

    public UISprite TeamTypeSprite;
    public HonorShopTab HonorShopTab;

    public ShopType type;
    public GameObject PromptIcon;               // 按钮提示
    public GameObject ShuaiXuanPanel;           // 筛选菜单
    public GameObject ShuaiXuanDefault;         // 隐藏筛选菜单
    public GameObject GoodsPrefab;              // 商品物品
    public UIScrollView ScrollView;             // 滚动框
    public UIGrid ItemContain;                  // 物品容器
    public GameObject GoodsTypeList;            // 商品类型列表
    public GameObject DailyTypeList;            // 每日特惠活动类型列表
    public GameObject SubGoodsTypeList;         // 次类型
    public GameObject ItemInfoPanel;            // 商品类型
    public BuyGoodsPanel BuyShopGoodsPanel;     // 购买界面
    public BuyShopGiftPanel BuyShopGiftPanel;   // 购买礼包界面
    public ContrastPanel ContrastPanel;         // 对比面板
    public GameObject RightPanel;               // 右面板

    public GameObject HonorShopBottomBac;

    public GameObject FightObj;
    public UILabel FightLabel;

    private int MAX_COUNT = 20;
    private List<int> itemIdList = new List<int>();

    private List<ShopData> _shopDataList;
    private UIWidget _gridWidget;

    /// <summary>
    /// Sub-category index. ShowWeaponsByGoodsType compares it with each item's subclass, and
    /// UpdateLabAndBtn compares it with each sub tab's ToggleObj.index.
    /// </summary>
    private int _subWeaponType;

    /// <summary>
    /// Makes ShowGoodsItem replay the grid's entrance animation only on the first fill after
    /// InitHud, which sets it back to true.
    /// </summary>
    private bool firstOpen = true;

    /// <summary>
    /// Sub-type value that means all weapons: when _subWeaponType equals it, ShowWeaponsByGoodsType
    /// accepts every weapon-page entry whatever its subclass.
    /// </summary>
    private int SUB_TYPE_TOTAL;

    /// <summary>
    /// Currency filter for the store lists; a value of 0 turns the filter off so every BuyType
    /// passes.
    /// </summary>
    private BuyType _moneyType;

    /// <summary>
    /// Looked up at runtime by child path in ChangeItemType, so it is not stored with the scene.
    /// </summary>
    [System.NonSerialized]
    public UIScrollView ScrollViewObj;
    [System.NonSerialized]
    public UITable UItableObj;

    public GameObject storeShop;
    public GameObject dailyShop;


    /// <summary>
    /// Idle items, inactive and parented under PoolShopItemsRoot. Items move between this queue and
    /// ShopItems, which holds the shown items in display order.
    /// </summary>
    private Queue<NewShopItem> ShopItemPool = new Queue<NewShopItem>();
    private Queue<NewShopItem> ShopItems = new Queue<NewShopItem>();
    public GameObject PoolShopItemsRoot;
    /// <summary>
    /// Last shop mode the store/daily buttons switched to; pressing the button of the current mode
    /// again does not rebuild anything.
    /// </summary>
    private ShopType ntype = ShopType.StoreShop;

    public UIButton BtnNotice;
    public WinVipNoticePanel NoticePanel;
    /// <summary>
    /// Last category picked on a main tab, restored by Invoke_ClickNormalShop when returning from
    /// the daily shop.
    /// </summary>
    private StoreType custom = StoreType.None_Type;//自定义
    /// <summary>
    /// Last xmlId passed to ShowFight. It starts at -1, so a first call with xmlId 0 still runs and
    /// hides the fight display.
    /// </summary>
    private int selectId = -1;
    /// <summary>
    /// windowID is set before the core data and the base initialisation run.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.NewWinShop;
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        preWindowID = HudType.WinMainMenu;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVACCESS_TITLE_2);
        windowData.colliderMode = UIWindowColliderMode.TextureBg;
        // The template stays inactive and is only cloned; clones become active in EnqueueTaskItem.
        GoodsPrefab.SetActive(false);
        ActiveShuaiXuanPanel(false);
        base.InitWindowCoreData();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();

        UIModelManager.Instance.ToPositionAndScale(-0.65f, 0.04f, 1.0f, 0.3f);
    }


    /// <summary>
    /// Each listener added here is released in OnDisable with the same delegate, so a disabled
    /// window ignores shop messages; CLEAN_UP_SHOP_DAILY reuses the daily handler.
    /// </summary>
    private void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.UPDATE_HONOR_SHOP_DATA.ToString(), OnUpdateHonorShopData);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.UPDATE_SHOP_DATA.ToString(), OnUpdateStoreShopData);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.UPDATE_SHOP_DAILY.ToString(), OnUpdateDailyShopData);
        Broadcast.BroadcastMsg.Instance.AddListener<int>(ShopMsg.TypeClick.ToString(), ChangeItemTypeCallback);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.CLEAN_UP_SHOP_DAILY.ToString(), OnUpdateDailyShopData);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.UPDATE_HONOR_SHOP_DATA.ToString(), OnUpdateHonorShopData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.UPDATE_SHOP_DATA.ToString(), OnUpdateStoreShopData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.UPDATE_SHOP_DAILY.ToString(), OnUpdateDailyShopData);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(ShopMsg.TypeClick.ToString(), ChangeItemTypeCallback);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.CLEAN_UP_SHOP_DAILY.ToString(), OnUpdateDailyShopData);
    }

    /// <summary>
    /// Shows the fight value of the default UAV. Without one, uuid and xmlId stay 0, and ShowFight
    /// hides FightObj because the check xmlId &gt; 0 fails.
    /// </summary>
    private void Start()
    {
        InitHud();
        var uavData = GameProData.Inst().equipList.GetDefaultUavId();
        int uuid = 0;
        int xmlId = 0;
        if (uavData != null)
        {
            uuid = uavData.ServerId;
            xmlId = uavData.vXmlId;
        }
        ShowFight(uuid, xmlId);
        // Added once here and removed in OnDestroy.
        UIEventListener.Get(BtnNotice.gameObject).onClick += OnBtnNoticeClick;
    }

    private void OnDestroy()
    {
        _shopOffset = ScrollView.transform.localPosition.x;
        UIEventListener.Get(BtnNotice.gameObject).onClick -= OnBtnNoticeClick;
    }



    public UILabel dailyRefreshTime;
    private float refreshTime;
    public GameObject cloneGuideIcon;
    public Transform saveGuideIcon;
    /// <summary>
    /// Polls the proxy's remaining daily time on each physics step. The last value is kept while
    /// the proxy's refreshTime is null, and the label is only rewritten while the time is above 0,
    /// so at 0 it keeps its last text.
    /// </summary>
    void FixedUpdate()
    {
        if (ProxyShopStore.Instance.refreshTime != null)
        {
            this.refreshTime = ProxyShopStore.Instance.dailyleftime;
        }
        if (this.refreshTime > 0)
        {
            UpdateTip(this.refreshTime, dailyRefreshTime);
        }
    }
    private void UpdateTip(float time, UILabel des)
    {
        // The cast cuts off the fraction, so 59.9 is formatted as 59.
        des.text = string.Format("{0}", GTool.FormatTime((int)time, true));
    }

    private void OnBtnNoticeClick(GameObject clickObj)
    {
        if (NoticePanel != null)
        {
            NoticePanel.Show(WinVipNoticePanel.NoticeType.DailyShop, string.Empty);
        }
    }

    /// <summary>
    /// Honor mode hides both category lists and opens the honor tab. Daily and store mode differ
    /// only in which category list is visible. Then it caches the grid widget, closes both buy
    /// panels, fills the grid and binds the tab clicks.
    /// </summary>
    private void InitHud()
    {
        if (type == ShopType.HornorShop)
        {
            HonorShopTab.Init();
            DailyTypeList.SetActive(false);
            GoodsTypeList.SetActive(false);
            HonorShopTab.OpenHonorShopPanel();
            HonorShopBottomBac.gameObject.SetActive(true);
            storeShop.gameObject.SetActive(false);
            dailyShop.gameObject.SetActive(false);
        }
        else if (type == ShopType.DailyShop)
        {
            GoodsTypeList.SetActive(false);
            DailyTypeList.SetActive(true);
            HonorShopTab.CloseHonorShopPanel();
            HonorShopBottomBac.gameObject.SetActive(false);
            storeShop.gameObject.SetActive(true);
            dailyShop.gameObject.SetActive(true);
        }
        else
        {
            GoodsTypeList.SetActive(true);
            DailyTypeList.SetActive(false);
            HonorShopTab.CloseHonorShopPanel();
            HonorShopBottomBac.gameObject.SetActive(false);
            storeShop.gameObject.SetActive(true);
            dailyShop.gameObject.SetActive(true);
        }

        firstOpen = true;
        _gridWidget = ItemContain.GetComponent<UIWidget>();
        BuyShopGoodsPanel.ClosePanel();
        BuyShopGiftPanel.ClosePanel();
        ShowGoodsItem();

        BindGoodsType();
    }

    /// <summary>
    /// Only active children of GoodsTypeList get the click handler; on the sub list, only children
    /// that have a UIToggle get it.
    /// </summary>
    private void BindGoodsType()
    {
        for (int i = 0; i < GoodsTypeList.transform.childCount; i++)
        {
            Transform child = GoodsTypeList.transform.GetChild(i);
            if (child != null && child.gameObject.GetActive())
            {
                UIEventListener.Get(child.gameObject).onClick += OnTypeBtnClick;
            }
        }

        for (int i = 0; i < SubGoodsTypeList.transform.childCount; i++)
        {
            Transform child = SubGoodsTypeList.transform.GetChild(i);
            if (child.GetComponent<UIToggle>() != null)
            {
                UIEventListener.Get(child.gameObject).onClick += OnSubTypeBtnClick;
            }
        }
    }

    /// <summary>
    /// Receives an int class code by broadcast. Codes 1 to 4 pick a weapon sub-type and rebuild
    /// through the sub-weapon filter, and 8 picks armor. Any other code leaves the state as it is
    /// but still refreshes the tabs. Example: code 2 sets Equip_Type with sub-type 1, so only
    /// weapon-page entries whose subclass is 1 are listed.
    /// </summary>
    void ChangeItemTypeCallback(int classType)
    {
        switch (classType)
        {
            case 1:         // 商品分类菜单为武器一级菜单
                {
                    _curGoodsType = StoreType.Equip_Type;
                    _subWeaponType = SUB_TYPE_TOTAL;
                    InitGridItemData(SaleType.SuperSubNode, true);
                }
                break;
            case 2:         // 商品分类菜单为肌肉装备
                {
                    _curGoodsType = StoreType.Equip_Type;
                    _subWeaponType = 1;
                    InitGridItemData(SaleType.SuperSubNode, true);
                }
                break;
            case 3:         //非卖商品 有表里面的100代表该拟武装不销售
                {
                    _curGoodsType = StoreType.Equip_Type;
                    _subWeaponType = 8;
                    InitGridItemData(SaleType.SuperSubNode, true);
                }
                break;
            case 4:         //测试传进来的数据是为了显示武器商城
                {
                    _curGoodsType = StoreType.Equip_Type;
                    _subWeaponType = -1;
                    InitGridItemData(SaleType.SuperSubNode, true);
                }
                break;
            case 8:         //服装
                {
                    _curGoodsType = StoreType.Armor_Type;
                    InitGridItemData(SaleType.Armor);
                }
                break;

        }
        UpdateLabAndBtn();
    }

    /// <summary>
    /// Uses the same code mapping as ChangeItemTypeCallback, but only sets state and then calls
    /// ShowGoodsItem. For Equip_Type that loads the whole Weapon page, without the sub-type filter.
    /// </summary>
    void ChangeItemType(int classType)
    {
        if (type == ShopType.HornorShop)
        {
            return;
        }
        if (this.ItemInfoPanel != null)
        {
            // ItemInfoPanel needs children at these paths; otherwise GetComponent is called on a
            // null lookup.
            ScrollViewObj = this.ItemInfoPanel.transform.FindChild("Scroll View").GetComponent<UIScrollView>();
            UItableObj = this.ItemInfoPanel.transform.FindChild("Scroll View/ItemsObject").GetComponent<UITable>();
        }

        Vector3 pos = Vector3.zero;
        switch (classType)
        {
            case 1:         // 商品分类菜单为武器一级菜单
                {
                    _curGoodsType = StoreType.Equip_Type;
                    _subWeaponType = SUB_TYPE_TOTAL;
                }
                break;
            case 2:         // 商品分类菜单为肌肉装备
                {
                    _curGoodsType = StoreType.Equip_Type;
                    _subWeaponType = 1;
                }
                break;
            case 3:         //非卖商品 有表里面的100代表该拟武装不销售
                {

                    _curGoodsType = StoreType.Equip_Type;
                    _subWeaponType = 8;
                }
                break;
            case 4:         //测试传进来的数据是为了显示武器商城
                {

                    _curGoodsType = StoreType.Equip_Type;
                    _subWeaponType = -1;
                }
                break;
            case 7:         // 商品分类菜单为武器二级菜单枪类
                {
                    _curGoodsType = StoreType.Armor_Type;
                }
                break;
            case 8:
                {
                    _curGoodsType = StoreType.Armor_Type;
                }
                break;
        }
        UpdateLabAndBtn();
        ShowGoodsItem();
    }

    /// <summary>
    /// A main tab is checked with a white label when its ToggleObj.index equals the category's int
    /// value; every other tab is unchecked with a grey label (168,185,192 over 255). Sub tabs
    /// follow the same rule against _subWeaponType, with a black label. Each child needs a
    /// ToggleObj, a UIToggle and a "label" child.
    /// </summary>
    void UpdateLabAndBtn()
    {
        for (int i = 0; i < GoodsTypeList.transform.childCount; i++)
        {
            Transform child = GoodsTypeList.transform.GetChild(i);
            ToggleObj toggleObj = child.GetComponent<ToggleObj>();
            if (toggleObj.index == (int)_curGoodsType)
            {
                child.GetComponent<UIToggle>().Set(true);
                child.FindChild("label").GetComponent<UILabel>().color = Color.white;
            }
            else
            {
                child.GetComponent<UIToggle>().Set(false);
                child.FindChild("label").GetComponent<UILabel>().color = new Color(168 / 255.0f, 185 / 255.0f, 192 / 255.0f);
            }
        }

        for (int i = 0; i < SubGoodsTypeList.transform.childCount; i++)
        {
            Transform child = SubGoodsTypeList.transform.GetChild(i);
            ToggleObj toggleObj = child.GetComponent<ToggleObj>();
            if (toggleObj.index == _subWeaponType)
            {
                child.GetComponent<UIToggle>().Set(true);
                child.FindChild("label").GetComponent<UILabel>().color = Color.black;
            }
            else
            {
                child.GetComponent<UIToggle>().Set(false);
                child.FindChild("label").GetComponent<UILabel>().color = new Color(168 / 255.0f, 185 / 255.0f, 192 / 255.0f);
            }
        }
    }

    void MoveToScrollViewIndex(int index)
    {
        // Moves the scroll view by the difference between the target x (-134 per index) and the
        // current x. Example: index 3 with current x -100 gives a target of -402, so it moves by
        // -302.
        ScrollViewObj.MoveRelative(new Vector3(index * (-134) - ScrollViewObj.transform.localPosition.x, 0, 0));
        ScrollViewObj.RestrictWithinBounds(true);
        ScrollViewObj.panel.Refresh();
    }

    /// <summary>
    /// Only the Equip_Type category shows the filter panel, and only outside honor mode. For
    /// Equip_Type, only store and honor mode rebuild the grid.
    /// </summary>
    void ShowGoodsItem()
    {
        HideAllGoodsItem();
        switch (_curGoodsType)
        {
            case StoreType.None_Type:
                InitGridItemData(SaleType.HotSell);
                ActiveShuaiXuanPanel(false);
                break;
            case StoreType.Daily_Type:
                InitGridItemData(SaleType.DailySell);
                ActiveShuaiXuanPanel(false);
                break;
            case StoreType.Equip_Type:
                if (type == ShopType.StoreShop)
                {
                    InitGridItemData(SaleType.Weapon);
                }
                else if (type == ShopType.HornorShop)
                {
                    InitGridItemData(SaleType.HotSell);
                }
                // 荣誉商店没有筛选按钮
                if (type != ShopType.HornorShop)
                {
                    ActiveShuaiXuanPanel(true);
                }
                else
                {
                    ActiveShuaiXuanPanel(false);
                }
                break;
            case StoreType.Armor_Type:
                InitGridItemData(SaleType.Armor);
                ActiveShuaiXuanPanel(false);
                break;
            case StoreType.Prop_Type:
                InitGridItemData(SaleType.Item);
                ActiveShuaiXuanPanel(false);
                break;
            case StoreType.Model_Type:
                InitGridItemData(SaleType.Skin);
                ActiveShuaiXuanPanel(false);
                break;
            case StoreType.NotSale_Type:
                InitGridItemData(SaleType.NotSale);
                ActiveShuaiXuanPanel(false);
                break;
            case StoreType.UAV_Type:
                InitGridItemData(SaleType.UAV);
                ActiveShuaiXuanPanel(false);
                break;
            default:
                break;
        }
        // OnUIAnimFinish may have destroyed this widget; Unity's null check then skips it.
        if (_gridWidget != null)
        {
            _gridWidget.enabled = true;
        }

        // 新开界面，播放uianimation 动画
        if (firstOpen)
        {
            UIAnimation uiAnim = ItemContain.GetComponent<UIAnimation>();
            if (uiAnim != null)
            {
                uiAnim.ReplayForward();
                // Outside the normal VR mode, the grid's UIWidget is removed once the animation
                // ends. The Count check stops the callback from being added again on later
                // replays.
                if (VRManager._Mode != EVRMode.Normal && uiAnim.onFinished.Count <= 0)
                {
                    uiAnim.onFinished.Add(new EventDelegate(OnUIAnimFinish));
                }
            }
        }
        firstOpen = false;
    }

    void ActiveShuaiXuanPanel(bool active)
    {
        Vector3 pos = ShuaiXuanPanel.transform.localPosition;
        // The filter panel and its default placeholder are shown one at a time, never both.
        ShuaiXuanDefault.SetActive(!active);
        ShuaiXuanPanel.SetActive(active);
    }

    void OnUIAnimFinish()
    {
        UIWidget uiWidget = ItemContain.GetComponent<UIWidget>();

        GameObject.DestroyObject(uiWidget);
    }

    void HideAllGoodsItem()
    {
        foreach (var item in _shopList)
        {
            item.gameObject.SetActive(false);
        }
    }

    public void ShowRightPanel(bool show)
    {
        if (show)
        {
            // Root is hidden by moving it to x 9999 instead of deactivating it, so the object
            // stays active.
            RightPanel.transform.FindChild("Root").GetComponent<Transform>().localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            RightPanel.transform.FindChild("Root").GetComponent<Transform>().localPosition = new Vector3(9999, 0, 0);
        }
    }

    void OnTypeBtnClick(GameObject btn)
    {
        ToggleObj toggleObj = btn.GetComponent<ToggleObj>();
        // The tab's ToggleObj.index is read as a StoreType value and also kept in custom for the
        // return from the daily shop.
        _curGoodsType = (StoreType)toggleObj.index;
        custom = _curGoodsType;
        ShowGoodsItem();
    }

    void OnSubTypeBtnClick(GameObject btn)
    {
        ToggleObj toggleObj = btn.GetComponent<ToggleObj>();
        _subWeaponType = toggleObj.index;
        // Rebuilds through the sub-weapon path directly. In honor or daily mode, InitGridItemData
        // ignores this and loads that mode's own list.
        InitGridItemData(SaleType.SuperSubNode, true);
    }

    // 按价格筛选
    void OnMoneyBtnClick(GameObject btn)
    {
        // The button's GameObject name must be an integer naming a BuyType, or int.Parse throws a
        // FormatException; a name of "0" turns the filter off.
        _moneyType = (BuyType)(int.Parse(btn.name));
        ShowGoodsItem();
    }

    void ChangeShopType(GameObject btn)
    {

    }
    /// <summary>
    /// 在此创建商品容器并初始化数据
    /// </summary>
    private void InitGridItemData(SaleType saleType = SaleType.NoneSell, bool SubWeaponsType = false)
    {
        // Every shown item goes back to the pool first, so entries from the previous list do not
        // stay in the grid.
        RecycleAllItem();
        // The mode wins over the arguments: honor, then daily; only store mode uses saleType or
        // the sub-weapon filter.
        if (type == ShopType.HornorShop)
        {
            _shopDataList = ShowHornorGoodsList();
        }
        else if (type == ShopType.DailyShop)
        {
            _shopDataList = ShowDailyGoodsList(SaleType.DailySell);
        }
        else if (!SubWeaponsType)
        {
            _shopDataList = ShowGoodsByTypeList(saleType);
        }
        else
        {
            _shopDataList = ShowWeaponsByGoodsType(_subWeaponType);
        }

        // The list index i decides each item's column in EnqueueTaskItem.
        for (int i = 0; i < _shopDataList.Count; i++)
        {
            CreateShopItem(_shopDataList[i], i);
        }
        StartCoroutine("ReadyReposition");
    }

    /// <summary>
    /// 从物品列表中读取类型用来显示
    /// </summary>
    private List<ShopData> ShowGoodsByTypeList(SaleType type)
    {
        // Inside this method the parameter type, a SaleType, hides the ShopType field. An entry
        // passes if the currency filter is off or matches, its Page equals the sale type, and
        // CanBuy is not 3.
        List<ShopData> shopDataList = new List<ShopData>();

        foreach (var item in ProxyShopStore.Instance.ShopList)
        {
            if (item.Value.BuyType == (int)_moneyType || _moneyType == 0)
            {
                if (item.Value.Page == (int)type && item.Value.CanBuy != 3)
                {
                    shopDataList.Add(item.Value);
                }
            }
        }

        return shopDataList;
    }

    private List<ShopData> ShowWeaponsByGoodsType(int SubWeaponType)
    {
        // Only weapon-page entries that can be bought and pass the currency filter are read; each
        // one is then matched through the UI base record of its ItemID.
        List<ShopData> Temp_List = new List<ShopData>();
        foreach (var item in ProxyShopStore.Instance.ShopList)
        {
            if (item.Value.BuyType == (int)_moneyType || _moneyType == 0)
            {
                if (item.Value.Page == (int)SaleType.Weapon && item.Value.CanBuy != 3)
                {
                    Uibase ubase = new Uibase();
                    EquipTool.GetUIBaseByID(item.Value.ItemID, ref ubase);

                    // Checked for null in case the lookup replaces the ref value with null.
                    if (ubase != null)
                    {
                        // An entry passes if its subclass matches, if all sub-types are chosen, or
                        // if its weaponsoft is 4 and the requested sub-type is the WEAPON system
                        // type. Example: request 1 with subclass 2 and weaponsoft 0 gives no
                        // match.
                        if (ubase.subclass == SubWeaponType || _subWeaponType == SUB_TYPE_TOTAL || ((ubase.weaponsoft == 4) && SubWeaponType == (int)EUavSystemType.WEAPON))
                        {
                            Temp_List.Add(item.Value);
                        }
                    }
                }
            }
        }

        return Temp_List;
    }

    /// <summary>
    /// 添加荣誉兑换物品
    /// </summary>
    private List<ShopData> ShowHornorGoodsList()
    {
        // Honor entries are picked only by the HONORExchange buy type; page, CanBuy and the
        // currency filter are not checked.
        List<ShopData> shopDataList = new List<ShopData>();
        foreach (var item in ProxyShopStore.Instance.ShopList)
        {
            if (type == ShopType.HornorShop && item.Value.BuyType == (int)BuyType.HONORExchange)
            {
                shopDataList.Add(item.Value);
            }
        }

        return shopDataList;
    }
    /// <summary>
    /// 添加每日特惠活动物品
    /// </summary>
    private List<ShopData> ShowDailyGoodsList(SaleType saletype)
    {
        // Only the page is checked here; CanBuy and the currency filter are not.
        List<ShopData> shopDataList = new List<ShopData>();
        foreach (var item in ProxyShopStore.Instance.ShopList)
        {
            if (type == ShopType.DailyShop)
            {
                if (item.Value.Page == (int)saletype)
                {
                    shopDataList.Add(item.Value);
                }
            }
        }

        return shopDataList;
    }
    /// <summary>
    /// 灌进物品
    /// </summary>
    private void CreateShopItem(ShopData datashop, int Index)
    {
        // A null entry is skipped, but its list index is still used up, so the next item's column
        // comes from its list index while its row comes from the count of shown items.
        if (datashop == null)
        {
            return;
        }
        NewShopItem tmpitem = null;
        if (ShopItemPool.Count > 0)
        {
            tmpitem = ProvideOneItem(Index);
        }
        else
        {
            // With an empty pool, a clone is made and parked in the pool like a recycled item,
            // then taken out at once by ProvideOneItem.
            tmpitem = ((GameObject)GameObject.Instantiate(GoodsPrefab.gameObject)).GetComponent<NewShopItem>();
            ShopItemPool.Enqueue(tmpitem);
            tmpitem.gameObject.SetActive(false);
            tmpitem.transform.parent = PoolShopItemsRoot.transform;
            tmpitem.transform.localScale = new Vector3(1, 1, 1);
            if (ShopItemPool.Count > 0)
            {
                tmpitem = ProvideOneItem(Index);
            }
        }
        tmpitem.UpdateUI(datashop, this);
    }

    // Recycle all items called on tab changed
    private void RecycleAllItem()
    {
        // The queue is first in, first out, so recycled items are handed out again in the order
        // they were shown.
        while (ShopItems.Count > 0)
        {
            NewShopItem tmpitem = ShopItems.Dequeue();
            ShopItemPool.Enqueue(tmpitem);
            tmpitem.gameObject.SetActive(false);
            tmpitem.transform.parent = PoolShopItemsRoot.transform;
        }
    }

    // Enqueue tasklist item
    private NewShopItem ProvideOneItem(int Index)
    {
        // The pool must not be empty, because Queue.Dequeue throws on an empty queue; both callers
        // check Count first.
        NewShopItem tmpitem = ShopItemPool.Dequeue();
        EnqueueTaskItem(tmpitem, Index);
        return tmpitem;
    }

    // Enqueue tasklist item
    private void EnqueueTaskItem(NewShopItem item, int index)
    {
        item.transform.parent = ItemContain.transform;
        // The scale is reset because moving the item under a new parent can change it.
        item.transform.localScale = Vector3.one;
        // The integer division runs before CeilToInt, so the row is the shown count halved and
        // rounded down. Example: the third item has count 2, giving row 1 at y -180; the second
        // has count 1, giving row 0.
        int y = Mathf.CeilToInt(ShopItems.Count / 2);

        // Even list indexes go in the left column (x 0) and odd ones in the right column (x 270).
        int x = index % 2 == 0 ? 0 : 270;
        item.transform.localPosition = new Vector3(x, -180 * y, 0);
        item.gameObject.SetActive(true);
        ShopItems.Enqueue(item);
    }
    /// <summary>
    /// 为物品添加reposition动画
    /// </summary>
    private void AddRepositionFinish()
    {
        // Gives each grid child a TweenScale from 0.6 to 1 over 0.2 s, starting 0.1 s after the
        // one before it, so the fifth child starts at 0.4 s. Root stays hidden until its tween
        // starts, and the tween removes itself when it finishes.
        float index = 0;
        for (int i = 0; i < ItemContain.transform.childCount; i++)
        {
            GameObject item = ItemContain.transform.GetChild(i).gameObject;
            GameObject Root = item.transform.FindChild("Root").gameObject;
            Root.SetActive(false);
            TweenScale twPos = item.AddComponent<TweenScale>();
            twPos.StartCallBack =
            () =>
            {
                if (Root != null && !Root.activeSelf)
                {
                    Root.SetActive(true);
                }
            };
            twPos.from = Vector3.one * .6f;
            twPos.to = Vector3.one;
            twPos.delay = index;
            index += 0.1f;
            twPos.duration = .2f;
            twPos.animationCurve = null;
            // Ignores the time scale, so the tween also plays while the game time is paused.
            twPos.ignoreTimeScale = true;
            twPos.method = UITweener.Method.EaseInOut;
            EventDelegate.Add(twPos.onFinished, () =>
            {
                UnityEngine.Object.Destroy(twPos);
            });
        }
    }

    void SortByQuality()
    {
        // Orders _shopList with NewShopComparison's Compare.
        _shopList.Sort(new NewShopComparison().Compare);
    }

    IEnumerator ReadyReposition()
    {
        // Waits 0.1 s of scaled time so that items placed in this frame are settled. Then
        // UIGrid.Reposition lays out the active children with the grid's own settings, and the
        // scroll view goes back to its start.
        yield return new WaitForSeconds(0.1f);
        ItemContain.enabled = true;
        ItemContain.Reposition();
        ScrollView.ResetPosition();
    }

    //创建引导图标
    public void CreateGuideIocn(Transform tran)
    {
        Transform parent = tran;
        if (parent != null)
        {
            // One icon instance is made from the template on the first call and reused after that.
            // Each call moves it under the given transform with zero offset and unit scale, and
            // adds it to guideIconList again.
            if (saveGuideIcon == null)
            {
                saveGuideIcon = Instantiate(cloneGuideIcon.transform) as Transform;
            }
            saveGuideIcon.parent = parent;
            saveGuideIcon.localScale = new Vector3(1, 1, 1);
            saveGuideIcon.localPosition = new Vector3(0, 0, 0);
            GameProData.Inst().guideIconList.Add(saveGuideIcon);
        }
        else
        {
            Debug.Log("NewShopItem CreateGuideIocn error  ");
        }
    }

    void OnUpdateHonorShopData()
    {
        if (this.type != ShopType.HornorShop)
        {
            return;
        }
        // The sale type does not matter here, because InitGridItemData checks honor mode first.
        InitGridItemData(SaleType.SuperSubNode);
    }
    void OnUpdateStoreShopData()
    {
        if (this.type != ShopType.StoreShop)
        {
            return;
        }
        // Goes through ShowGoodsItem so the current category decides the list again.
        ShowGoodsItem();
    }
    void OnUpdateDailyShopData()
    {
        if (this.type != ShopType.DailyShop)
        {
            return;
        }
        InitGridItemData(SaleType.SuperSubNode);
    }

    public void Invoke_ChangeTeam()
    {

    }

    public void Invoke_ClickNormalShop()
    {
        // type is set before the comparison, so the stored mode ntype is the only guard against
        // rebuilding twice. The store toggle's onChange delegates are run explicitly, and then
        // InitHud rebuilds the whole window with the category kept in custom.
        type = ShopType.StoreShop;
        if (ntype != type)
        {
            ntype = type;
            _curGoodsType = custom;
            storeShop.GetComponent<UIToggle>().value = true;
            dailyShop.GetComponent<UIToggle>().value = false;
            EventDelegate.Execute(storeShop.GetComponent<UIToggle>().onChange);
            InitHud();
        }

    }

    public void Invoke_ClickDailyShop()
    {
        type = ShopType.DailyShop;
        if (ntype != type)
        {
            ntype = type;
            // The daily mode always starts on the Daily_Type category.
            _curGoodsType = StoreType.Daily_Type;
            storeShop.GetComponent<UIToggle>().value = false;
            dailyShop.GetComponent<UIToggle>().value = true;
            EventDelegate.Execute(dailyShop.GetComponent<UIToggle>().onChange);
            InitHud();
        }
    }

    public void ShowFight(int serverId, int xmlId)
    {
        // Repeats are filtered by xmlId alone, so a different serverId with the same xmlId does
        // not change the display.
        if (selectId == xmlId)
        {
            return;
        }
        selectId = xmlId;
        CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(serverId);
        // The gun level defaults to 1 when no server equipment data exists for serverId.
        int gunLv = 1;
        if (data != null)
        {
            gunLv = data.gunLevel;
        }
        if (xmlId > 0)
        {
            FightObj.SetActive(true);
            // With a positive xmlId, the fight panel is shown and its label is animated to the
            // computed fight value.
            StartCoroutine(UITools.LabelBeats(FightLabel, UavTool.GetUavFight(serverId, xmlId, gunLv)));
        }
        else
        {
            FightObj.SetActive(false);
        }
    }
}

/// <summary>
/// 排序标签脚本
/// </summary>
public class NewShopTabItem : MonoBehaviour
{
    /// <summary>
    /// Serializable holder for a single index value.
    /// </summary>
    [System.Serializable]
    public class Btn
    {
        public int index;
    }
    public GameObject UnselectBac;
    public GameObject SelectBac;
    private NewShopManager _manager;
    /// <summary>
    /// Serialized so the selection set in the Inspector is kept; UpdateUI turns this flag into
    /// exactly one visible background.
    /// </summary>
    [SerializeField]
    bool _select = false;
    public int Index;

    public void Init(NewShopManager manager, int ItemIndex)
    {
        _manager = manager;
        Index = ItemIndex;
    }

    public void Invoke_Select()
    {
    }

    public void Select()
    {
        _select = true;
        UpdateUI();
    }

    public void UnSelect()
    {
        _select = false;
        UpdateUI();
    }

    /// <summary>
    /// SelectBac and UnselectBac are shown one at a time, never both.
    /// </summary>
    public void UpdateUI()
    {
        if (_select)
        {
            SelectBac.gameObject.SetActive(true);
            UnselectBac.gameObject.SetActive(false);
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
            UnselectBac.gameObject.SetActive(true);
        }
    }
}
