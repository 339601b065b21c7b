/*
 * A warehouse window that shows the player's owned items in one pooled grid of cells, switching
 * between equipment, armor, skins, drones and props. A store type and a weapon subtype, set by tab
 * clicks or by a category broadcast, decide which Show method InitShow runs. Each Show method
 * fills cells from ServerEquipData (props also from ServerItemData), sorts them and hides the
 * unused cells. Listeners added in OnEnable and removed in OnDisable rebuild the view when item
 * use, conversion or server item updates arrive. Start builds the cell pool that InitShow indexes
 * into.
 */
using UnityEngine;
using System.Collections;
using CSUI.Core;
using Broadcast;
using System.Collections.Generic;
using Combat.Enum;

public class WinWarehousePanel : UIBaseWindow
{
    /// <summary>
    /// Number of cells created in Start; Show methods add cells past this when more items match.
    /// </summary>
    private const int MAX_COUNT = 10;
    public WeaponsPanel WeaponsPanel;
    public UIScrollView ScrollView;
    public UIGrid itemContain;
    public GameObject ItemPrefab;
    public GameObject WeaponSubTypeGrid;
    public Transform StoreTypeRoot;
    public UILabel SaveCountLbl;
    public GameObject ItemInfoPanel;
    public UISprite PromptIcon;
    public BuyGoodsPanel BuyShopGoodsPanel;
    public GameObject RightPanel;
    public UISprite TeamTypeSprite;
    public GameObject EffectObj;
    public UIScrollView otherScrollView;
    /// <summary>
    /// True until the first InitShow finishes. It gates the opening animation and keeps
    /// ResetPosition from running on the first fill.
    /// </summary>
    bool firstOpen = true;
    /// <summary>
    /// The cells filled by the latest Show call; Sort and SortItem reorder and reparent exactly
    /// these.
    /// </summary>
    private List<Transform> _itemList;
    private int TYPE_TOTAL = 0;
    private Combat.Enum.WponType _curSubtype;
    private List<Transform> _gridItemList;     //物品格子列表

    private StoreType _curStoreType;
    int _curWeaponType;
    private UIAnimation _anim;
    private UIWidget _gridWidget;
    /// <summary>
    /// When set, InitShow resets the scroll view after every fill except the first.
    /// </summary>
    public bool ScrollViewReposition = false;
    public GameObject ShuaiXuanDefault;
    public GameObject ShuaiXuanPanel;

    /// <summary>
    /// ScrollView显示整体物体
    /// </summary>
    [System.NonSerialized]
    public UIScrollView ScrollViewObj;
    /// <summary>
    /// This and ScrollViewObj are looked up under ItemInfoPanel on each ChangeItemType call and
    /// stay null until then.
    /// </summary>
    [System.NonSerialized]
    public UITable UItableObj;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.NewWinWarehouse;
        windowData.HudName = LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_HUD_NAME);      // "装备仓库";
        // The core data is set before the base init runs, so the base sees the mode, the collider
        // mode and the previous window.
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }
    protected override void InitWindowCoreData()
    {
        preWindowID = HudType.WinMainMenu;
        windowData.showMode = UIWindowShowMode.HideOther;       // window module无法覆盖
        windowData.colliderMode = CSUI.Core.UIWindowColliderMode.TextureBg;
        base.InitWindowCoreData();
    }


    public override void ShowWindow()
    {
        base.ShowWindow();
        UIModelManager.Instance.ToPositionAndScale(-0.65f, 0.04f, 1.0f, 0.3f);
    }


    void OnEnable()
    {
        // Each listener here is released in OnDisable. NetMsgUpdateServerItem has two handlers, so
        // one update runs both UpdtatePorpData and UpdateUIItemTips.
        BroadcastMsg.Instance.AddListener<int>(ShopMsg.TypeClick.ToString(), ChangeItemType);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)SharedMsgId.MSGID_USEITEMEX).ToString(), UpdateUIItemTips);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)SharedMsgId.MSGID_ES_CONVERT_REWARD).ToString(), UpdateEsConver);
        BroadcastMsg.Instance.AddListener(((ushort)SharedMsgId.MSGID_DEBRIS).ToString(), this.UpdateByDebris);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)ClientMsgId.NetMsgUpdateServerItem).ToString(), this.UpdtatePorpData);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)ClientMsgId.NetMsgUpdateServerItem).ToString(), this.UpdateUIItemTips);
    }

    void OnDisable()
    {
        //注销监听物品类型响应事件
        BroadcastMsg.Instance.ReleaseListener<int>(ShopMsg.TypeClick.ToString(), ChangeItemType);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)SharedMsgId.MSGID_USEITEMEX).ToString(), UpdateUIItemTips);
        BroadcastMsg.Instance.ReleaseListener(((ushort)SharedMsgId.MSGID_DEBRIS).ToString(), this.UpdateByDebris);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)ClientMsgId.NetMsgUpdateServerItem).ToString(), this.UpdtatePorpData);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)ClientMsgId.NetMsgUpdateServerItem).ToString(), this.UpdateUIItemTips);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)SharedMsgId.MSGID_ES_CONVERT_REWARD).ToString(), UpdateEsConver);
    }

    void Start()
    {
        // Equipment data is refreshed before the first InitShow reads it.
        ServerEquipData.Inst().Refresh();
        _anim = itemContain.GetComponent<UIAnimation>();
        _gridWidget = itemContain.GetComponent<UIWidget>();
        if (GuideManager.Inst.IsGuideRuning())
        {
            GuideManager.Inst.RunStepEnd();
        }
        BindGoodsType();
        // The pool must exist before InitShow, because every Show method indexes _gridItemList.
        InitGridItem();
        InitShow();
        // A second layout pass runs 0.5 seconds later through Reposition, called by name.
        Invoke("Reposition", 0.5f);

        // Only outside Normal VR mode, and only if nothing is registered yet, the grid's UIWidget
        // is destroyed when the opening animation ends.
        if (VRManager._Mode != EVRMode.Normal && _anim.onFinished.Count <= 0)
            _anim.onFinished.Add(new EventDelegate(OnAnimFinish));

        //打开仓库界面清空选皮上一次的记录,防止选皮没成功，却能试穿的bug
        GameProData.Inst().lastSyntheticId = 0;

        // While a guide runs, both scroll views are disabled, so the lists cannot be dragged.
        if(GuideManager.Inst.IsGuideRuning())
        {
            ScrollView.enabled = false;
            otherScrollView.enabled = false;
        }
        GuideManager.Inst.guidePartManager.OnWarehouseGuide();
    }

    /// <summary>
    /// Once the widget is destroyed, the null check in InitShow skips enabling it again.
    /// </summary>
    private void OnAnimFinish()
    {
        if (_gridWidget != null)
            Destroy(_gridWidget);
    }

    private void InitGridItem()
    {
        // The pool is rebuilt from scratch, so this must run only once per panel instance.
        _gridItemList = new List<Transform>();
        for (int i = 0; i < MAX_COUNT; ++i)
        {
            CreateGridItem();
        }
    }

    private void CreateGridItem()
    {
        GameObject go = Instantiate(ItemPrefab) as GameObject;

        // New cells sit under itemContain at unit scale and zero position; the grid places them on
        // Reposition.
        go.transform.parent = itemContain.transform;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        go.transform.localPosition = new Vector3(0f, 0f, 0f);

        _gridItemList.Add(go.transform);
    }

    /// <summary>
    /// Runs the Show method for the current store type. None_Type only switches the filter panel
    /// off and leaves the cells from the previous fill as they are. Equip_Type is the only case
    /// that turns the filter panel on.
    /// </summary>
    public void InitShow()
    {
        // 静态化背包显示信息
        switch (_curStoreType)
        {
            case StoreType.Prop_Type:
                {
                    ShowPropItems();
                    if (ShuaiXuanDefault != null)
                        ActiveShuaiXuanPanel(false);
                }
                break;
            case StoreType.Armor_Type:
                {
                    ActiveShuaiXuanPanel(false);
                    ShowEqipItems();
                }
                break;
            case StoreType.Model_Type:
                {
                    ActiveShuaiXuanPanel(false);
                    ShowModelList();
                }
                break;
            case StoreType.None_Type:
                {
                    ActiveShuaiXuanPanel(false);
                }
                break;
            case StoreType.UAV_Type:
                {
                    ActiveShuaiXuanPanel(false);
                    ShowUAVlList(CUSTOMTYPE.UAV);
                }
                break;
            case StoreType.Equip_Type:
                {
                    ShowEqipItems();
                    ActiveShuaiXuanPanel(true);
                }
                break;
        }
        // Layout runs after the fill, so Reposition sees each cell's final active state.
        itemContain.enabled = true;
        if (firstOpen)
        {
            if (_anim != null)
                _anim.ReplayForward();
        }

        itemContain.Reposition();

        if (_gridWidget != null)
            _gridWidget.enabled = true;
        if (ScrollViewReposition && !firstOpen)
        {
            // Started by name, so StopCoroutine("ResetPosition") can stop it; it waits 0.1 seconds
            // and then resets the main scroll view.
            StartCoroutine("ResetPosition");
        }
        firstOpen = false;
    }
    private void ActiveShuaiXuanPanel(bool active)
    {
        // The default view and the filter panel are always in opposite states: true shows the
        // panel and false shows the default.
        ShuaiXuanDefault.SetActive(!active);
        ShuaiXuanPanel.SetActive(active);
    }
    IEnumerator ResetPosition()
    {
        yield return new WaitForSeconds(0.1f);
        ScrollView.ResetPosition();
    }
    /// <summary>
    /// 显示右面容器
    /// </summary>
    /// <param name="show"></param>
    public void ShowRightPanel(bool show)
    {
        if (show)
        {
            // Both branches need a child named "Root" under RightPanel; otherwise the lookup
            // returns null and the property access throws.
            RightPanel.transform.FindChild("Root").GetComponent<Transform>().localPosition = Vector3.zero;
        }
        else
        {
            // Hides by moving Root to x 9999 while leaving it active.
            RightPanel.transform.FindChild("Root").GetComponent<Transform>().localPosition = new Vector3(9999, 0, 0);
        }
    }


    private void Reposition()
    {
        itemContain.Reposition();
    }


    /// <summary>
    /// 存储类型选择
    /// </summary>
    private void OnStoreTypeBtnClick(GameObject btn)
    {
        ToggleObj toggle = btn.GetComponent<ToggleObj>();
        // The toggle index is cast straight to StoreType, so each button's index must equal the
        // value of the enum member it stands for.
        _curStoreType = (StoreType)toggle.index;
        InitShow();
    }

    /// <summary>
    /// 存储类型选择
    /// </summary>
    private void OnTypeButtonClick(GameObject button)
    {
        ToggleObj toggle = button.GetComponent<ToggleObj>();
        // Likewise, subtype buttons carry WponType values as their indexes.
        _curSubtype = (WponType)toggle.index;
        InitShow();
    }

    /// <summary>
    ///绑定存储类型选择按钮
    /// </summary>
    private void BindGoodsType()
    {
        //三个大类切换
        for (int i = 0; i < StoreTypeRoot.childCount; i++)
        {
            Transform tf = StoreTypeRoot.transform.GetChild(i);
            // Only children that are active when binding runs get a handler. The += means binding
            // twice would call the handler twice per click.
            if (tf != null && tf.gameObject.GetActive())
            {
                UIEventListener.Get(tf.gameObject).onClick += new UIEventListener.VoidDelegate(OnStoreTypeBtnClick);
            }
        }
        //小类切换
        for (int i = 0; i < WeaponSubTypeGrid.transform.childCount; i++)
        {
            Transform tf = WeaponSubTypeGrid.transform.GetChild(i);
            // Subtype children also need a UIToggle to be bound.
            if ((tf.GetComponent<UIToggle>() != null) && (tf.gameObject.GetActive()))
            {
                UIEventListener.Get(tf.gameObject).onClick += new UIEventListener.VoidDelegate(OnTypeButtonClick);
            }
        }
    }

    /// <summary>
    /// Does nothing while the right panel is inactive. It maps a category code to a store type and
    /// subtype, syncs both toggle rows and their label colors, then rebuilds the view. For example,
    /// code 4 gives Equip_Type with Grenade, and ShowEqipItems then also admits every Throw item.
    /// Codes not listed keep the current types but still resync and redraw.
    /// </summary>
    private void ChangeItemType(int classType)
    {
        if (RightPanel.gameObject.activeSelf == false)
            return;
        if (this.ItemInfoPanel != null)
        {
            // The "Scroll View" and "Scroll View/ItemsObject" children must exist; a missing child
            // makes GetComponent throw.
            ScrollViewObj = this.ItemInfoPanel.transform.FindChild("Scroll View").GetComponent<UIScrollView>();
            UItableObj = this.ItemInfoPanel.transform.FindChild("Scroll View/ItemsObject").GetComponent<UITable>();
        }
        switch (classType)
        {
            case 1://装备
                _curStoreType = StoreType.Equip_Type;
                _curSubtype = Combat.Enum.WponType.None;
                if(ScrollViewObj != null)
                {
                    UItableObj.Reposition();
                    // Sets the item info list's drag amount to (0, 0).
                    ScrollViewObj.SetDragAmount(0, 0, false);
                }
                break;
            case 2://主武器
                _curStoreType = StoreType.Equip_Type;
                _curSubtype = Combat.Enum.WponType.PistolGun;
                break;
            case 3://副武器
                _curStoreType = StoreType.Equip_Type;
                _curSubtype = Combat.Enum.WponType.Melee;
                break;
            case 4://投掷物
                _curStoreType = StoreType.Equip_Type;
                _curSubtype = Combat.Enum.WponType.Grenade;
                if (ScrollViewObj != null && ItemInfoPanel.activeSelf)
                {
                    UItableObj.Reposition();
                }
                break;
            case 7://防具
                _curStoreType = StoreType.Armor_Type;
                _curSubtype = Combat.Enum.WponType.None;
                break;
            case 8://头盔
                _curStoreType = StoreType.Armor_Type;
                _curSubtype = Combat.Enum.WponType.None;
                break;
            case 13://道具
                _curStoreType = StoreType.Equip_Type;
                _curSubtype = WponType.None;
                break;
            // Code 12 is the only one that leads to the drone view.
            case 12:
                _curStoreType = StoreType.UAV_Type;
                _curSubtype = WponType.None;
                break;
        }

        // Every store tab child must have ToggleObj and UIToggle and a "label" child, because none
        // are null-checked here.
        for (int i = 0; i < StoreTypeRoot.childCount; i++)
        {
            Transform tf = StoreTypeRoot.transform.GetChild(i);
            ToggleObj toggle = tf.GetComponent<ToggleObj>();
            if (toggle.index == (int)_curStoreType)
            {
                tf.GetComponent<UIToggle>().Set(true);
                tf.FindChild("label").GetComponent<UILabel>().color = Color.white;
            }
            else
            {
                tf.GetComponent<UIToggle>().Set(false);
                // Unselected labels get the gray color (168, 185, 192) out of 255; the selected
                // store tab is white and the selected subtype is black.
                tf.FindChild("label").GetComponent<UILabel>().color = new Color(168.0f / 255.0f, 185.0f / 255.0f, 192.0f / 255.0f);
            }
        }

        for (int i = 0; i < WeaponSubTypeGrid.transform.childCount; i++)
        {
            Transform tf = WeaponSubTypeGrid.transform.GetChild(i);
            ToggleObj toggle = tf.GetComponent<ToggleObj>();
            if (toggle.index == (int)_curSubtype)
            {
                tf.GetComponent<UIToggle>().Set(true);
                tf.FindChild("label").GetComponent<UILabel>().color = Color.black;
            }
            else
            {
                tf.GetComponent<UIToggle>().Set(false);
                tf.FindChild("label").GetComponent<UILabel>().color = new Color(168.0f / 255.0f, 185.0f / 255.0f, 192.0f / 255.0f);
            }
        }
        InitShow();
    }

    /// <summary>
    /// 根据物品类型和Skill技能的类型排序   
    /// </summary>
    private void Sort()
    {
        // After sorting with NewStoreComparison.Compare, only the cells in _itemList are set under
        // itemContain at zero position and unit scale; the grid lays them out on the next
        // Reposition.
        _itemList.Sort(new NewStoreComparison().Compare);
        foreach (var item in _itemList)
        {
            item.parent = this.itemContain.transform;
            item.localPosition = Vector3.zero;
            item.localScale = Vector3.one;
        }
    }


    /// <summary>
    /// 根据物品类型和Skill技能的类型排序   
    /// </summary>
    private void SortItem()
    {
        // Uses StoreItemCompare instead. This also reattaches the prop cells that ShowPropItems
        // set to no parent.
        _itemList.Sort(new NewStoreComparison().StoreItemCompare);
        foreach (var item in _itemList)
        {
            item.parent = this.itemContain.transform;
            item.localPosition = Vector3.zero;
            item.localScale = Vector3.one;
        }
    }


    /// <summary>
    /// Fills cells from EQUIP and FIGHTITEM entries and skips C4. Equip_Type admits Melee, Throw,
    /// Main and Secondary, and Armor_Type admits Armor and Helmet. The subtype filter then passes
    /// every item for None, an exact weaponType match, or any Throw item when Grenade is chosen.
    /// For example, with Equip_Type and Grenade, a Throw item passes even if its weaponType is not
    /// Grenade.
    /// </summary>
    private void ShowEqipItems()
    {
        int i = 0;
        Transform itemTraans = null;
        int length = _gridItemList.Count;
        _itemList = new List<Transform>();
        foreach (var item in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (item.type != CUSTOMTYPE.EQUIP && item.type != CUSTOMTYPE.FIGHTITEM)
                continue;
            if (item != null)
            {
                //PS 展示时，不要展示C4
                WponSoft soft = (WponSoft)item.weaponsoft;
                WponType wponType = (WponType)item.weaponType;
                if (soft == WponSoft.C4)
                    continue;
                if (_curStoreType == StoreType.Equip_Type && (soft == WponSoft.Melee || soft == WponSoft.Throw || soft == WponSoft.Main || soft == WponSoft.Secondary) ||
                    _curStoreType == StoreType.Armor_Type && (soft == WponSoft.Armor || soft == WponSoft.Helmet))
                {
                    // After the loop this holds the soft of the last item that matched the store
                    // type.
                    _curWeaponType = (int)soft;
                    if (_curSubtype == WponType.None || wponType == _curSubtype || (_curSubtype == WponType.Grenade && soft == WponSoft.Throw))
                    {
                        // 重复利用对象池里的对象
                        if (i < length)
                        {
                            itemTraans = _gridItemList[i];
                        }
                        else
                        {
                            CreateGridItem();
                            itemTraans = _gridItemList[i];
                        }

                        WarehousePanelItem itemView = itemTraans.GetComponent<WarehousePanelItem>();
                        itemView.UpdateUI(item.ServerId, this, WAREHOUSTTYPE.EQUIP);
                        itemTraans.gameObject.SetActive(true);
                        _itemList.Add(itemTraans);
                        i++;
                    }
                }
            }
        }
        Sort();
        itemTraans = null;
        // Cells from index i onward are hidden; the cells before it were activated above.
        SetGridItemActive(i);
    }

    /// <summary>
    /// 显示无人机界面
    /// </summary>
    private void ShowUAVlList(CUSTOMTYPE custtype)
    {
        int i = 0;
        Transform itemTraans = null;
        int length = _gridItemList.Count;
        _itemList = new List<Transform>();

        List<CSEquipData> UavList = new List<CSEquipData>();
        foreach (var item in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (item != null)
            {
                if (item.type == custtype)
                {
                    UavList.Add(item);
                }
                else
                {
                    continue;
                }
            }
        }

        if (UavList.Count <= 0)
        {
            SetGridItemActive(0);
            return;
        }

        foreach (var item in UavList)
        {
            if (item == null)
                continue;
            // 重复利用对象池里的对象
            if (i < length)
            {
                itemTraans = _gridItemList[i];
            }
            else
            {
                CreateGridItem();
                itemTraans = _gridItemList[i];
            }

            WarehousePanelItem itemView = itemTraans.GetComponent<WarehousePanelItem>();
            itemView.UpdateUI(item.ServerId, this, WAREHOUSTTYPE.UAV);
            itemTraans.gameObject.SetActive(true);
            _itemList.Add(itemTraans);
            i++;
        }
        Sort();
        SetGridItemActive(i);
    }


    /// <summary>
    /// 显示模型界面
    /// </summary>
    private void ShowModelList()
    {
        int i = 0;
        Transform itemTraans = null;
        int length = _gridItemList.Count;
        _itemList = new List<Transform>();

        List<CSEquipData> ModelList = new List<CSEquipData>();
        foreach (var item in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (item != null)
            {
                if (item.type == CUSTOMTYPE.SKIN)
                {
                    WponSoft soft = (WponSoft)item.weaponsoft;
                    WponType wponType = (WponType)item.weaponType;
                    if (item.vXmlId == 5020101)
                        continue;
                    ModelList.Add(item);
                }
                else
                {
                    continue;
                }
            }
        }

        if (ModelList.Count <= 0)
        {
            SetGridItemActive(0);
            return;
        }

        foreach (var item in ModelList)
        {
            if (item == null)
                continue;
            // 重复利用对象池里的对象
            if (i < length)
            {
                itemTraans = _gridItemList[i];
            }
            else
            {
                CreateGridItem();
                itemTraans = _gridItemList[i];
            }

            WarehousePanelItem itemView = itemTraans.GetComponent<WarehousePanelItem>();
            itemView.UpdateUI(item.ServerId, this, WAREHOUSTTYPE.SKIN);
            itemTraans.gameObject.SetActive(true);
            _itemList.Add(itemTraans);
            i++;
        }
        Sort();
        SetGridItemActive(i);
    }

    /// <summary>
    /// Writes every FIGHTITEM equipment entry into the dictionary held by ServerItemData, keyed by
    /// xml id, so the prop view shows both sources. That dictionary is changed in place, so the
    /// added entries remain there after this call.
    /// </summary>
    public void ShowPropItems()
    {
        Dictionary<int, CsItemData> serverPropDic = ServerItemData.Inst().ServerDataDic;
        foreach (var item in ServerEquipData.Inst().ServerDataDic.Values)
        {
            if (item != null)
            {
                if (item.type == CUSTOMTYPE.FIGHTITEM)
                {
                    if (item != null)
                    {
                        CsItemData data = new CsItemData();
                        data.ItemId = item.vXmlId;
                        data.surplusTime = item.surplusTime;
                        data.type = CUSTOMTYPE.ITEM;
                        // Entries with the same xml id collapse into one, and the last one seen
                        // wins.
                        if (serverPropDic.ContainsKey(item.vXmlId))
                        {
                            serverPropDic[item.vXmlId] = data;
                        }
                        else
                        {
                            serverPropDic.Add(item.vXmlId, data);
                        }
                    }
                }
            }
        }
    

        // With no props, every pooled cell is hidden.
        if (serverPropDic == null || serverPropDic.Count == 0)
        {
            SetGridItemActive(0);
            return;
        }

        int i = 0;
        Transform itemTraans = null;
        int length = _gridItemList.Count;
        _itemList = new List<Transform>();
        foreach (var item in serverPropDic.Values)
        {
            if (item == null)
                continue;
            // 重复利用对象池里的对象
            if (i < length)
            {
                itemTraans = _gridItemList[i];
            }
            else
            {
                CreateGridItem();
                itemTraans = _gridItemList[i];
            }

            WarehousePanelItem itemView = itemTraans.GetComponent<WarehousePanelItem>();
            // Prop cells are keyed by item id; the other views pass a server id.
            itemView.UpdateUI(item.ItemId, this, WAREHOUSTTYPE.ITEM);
            itemTraans.gameObject.SetActive(true);
            // The cell is detached here; SortItem puts it back under itemContain in sorted order.
            itemTraans.parent = null;
            _itemList.Add(itemTraans);
            i++;
        }
        SortItem();
        SetGridItemActive(i);
    }

    /// <summary>
    /// ErrorId 0 shows the reward popup and rebuilds the view, 2 queues a not-enough-quantity
    /// notice, and 3 opens a dialog whose confirm button opens recharge. Other codes, and messages
    /// that are not MsgUseItemExData, do nothing.
    /// </summary>
    private void UpdateUIItemTips(MsgBase msg)
    {
        MsgUseItemExData data = msg as MsgUseItemExData;
        if (data != null && data.ErrorId == 0)
        {
            ShowResult(data.List);
            InitShow();
        }
        else if (data != null && data.ErrorId == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("NEWWINSHOP_TIP_INSUFFICIENTQUANTITY"));
        }
        else if (data != null && data.ErrorId == 3)
        {
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINGUILD_CREATE_LESS_DIA) }, SureExchangeDiamond, null);
        }
    }

    private void SureExchangeDiamond(object obj)
    {
        UITools.ShowRecharge();
    }

    private void UpdateEsConver(MsgBase msg)
    {
        // The view is rebuilt only when result is 0.
        MsgESConvertReward data = msg as MsgESConvertReward;
        if (data.result == 0)
        {
            InitShow();
        }
    }

    /// <summary>
    /// 碎片更新
    /// </summary>
    private void UpdateByDebris()
    {
    }
    /// <summary>
    /// 背包道具更新信息
    /// </summary>
    /// <param name="msg"></param>
    private void UpdtatePorpData(MsgBase msg)
    {
        NetMsgPropData data = msg as NetMsgPropData;
        // The view is rebuilt only when ServerItemData knows the updated item id.
        CsItemData itemData = ServerItemData.Inst().GetPropItemData(data.ItemId);
        if (itemData != null)
        {
            InitShow();
        }
    }


    public void Invoke_ChangeTeam()
    {

    }

    /// <summary>
    /// Each entry with a non-zero ItemId becomes a TipsUibase carrying its count. The popup opens
    /// only when at least one was built, with 0 as its first parameter and the array as its second.
    /// </summary>
    void ShowResult(List<UseItemExData> ranageDataList)
    {
        List<object> lst = new List<object>();
        UseItemExData data = null;
        for (int i = 0; i < ranageDataList.Count; i++)
        {
            data = ranageDataList[i];
            GetReward(ref lst, data);
        }
        if (lst.Count > 0)
        {
            object[] param = new object[2];
            param[0] = 0;
            param[1] = lst.ToArray();

            TipPropSubWin.ShowPropReward(param, null);
        }
    }

    private void GetReward(ref List<object> lst, UseItemExData elem)
    {
        if (elem == null) return;
        TipsUibase tb = null;
        if (elem.ItemId != 0)
        {
            tb = GetRewardElem(elem.ItemId, elem.Itemnum);
            if (tb != null)
                lst.Add(tb);
        }
    }

    /// <summary>
    /// Returns null for id 0; otherwise fills a new TipsUibase from EquipTool and sets its num to
    /// count.
    /// </summary>
    private TipsUibase GetRewardElem(int id, int count)
    {
        if (id != 0)
        {
            TipsUibase item = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(id, ref item);
            if (item != null)
                item.num = count;
            else
                return null;
            return item;
        }
        return null;
    }
    /// <summary>
    /// Deactivates the pooled cells from index length to the end; length 0 hides them all.
    /// </summary>
    void SetGridItemActive(int length)
    {
        for (int i = length; i < _gridItemList.Count; i++)
        {
            _gridItemList[i].gameObject.SetActive(false);
        }
    }
}
