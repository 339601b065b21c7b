/*
 * Runs the detail popup for one shop or warehouse item. OpenPanel resolves the item's UI data into
 * the shared uibase field and picks shop data. It then refreshes the model, the detail and the
 * renew subpanels, and shows the batch-use counter for batch-usable items. The panel is shown by
 * moving its Root child to the origin and hidden by moving it to x 10000. OkBtnClick either uses
 * or buys the item with the counter's amount and then closes. The gift flow and the deformation
 * toggle both call OpenPanel again, with isGiftOpen, tempGiftId and index carrying state between
 * calls so that ClosePanel can return to the gift.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;
using CSUI;

/// <summary>
/// Declares which mode the panel was opened for.
/// </summary>
public enum BuyGoodsPanelType
{
    UNKOWN,//未知
    BUY,//购买界面
    RENEW,//续费界面
}

public class BuyGoodsPanel : BaseWin
{
    public GameObject RightPanel;
    public GameObject BuyItemPanel;

    public GameObject OkBtn;
    public GameObject Renewdiscount;

    public UITable Table;
    public UILabel TimeLabel;
    public Transform ModelRoot;

    public ShopType ShopType;

    public RenewPanel RenewPanel;
    public BuyShopItemDetailPanel ItemDetail;
    public BuyShopGoodsPanel BuyShopGoodsPanel;
    public ModePanel modepanel;
    public ContrastPanel ContrastPanel;
    public WinVipNoticePanel NoticePanel;

    public WinWarehousePanel parentPanel;

    /// <summary>
    /// Shop versus warehouse context is kept in _type instead; this field is not read.
    /// </summary>
    private BuyGoodsPanelType _PanelType;

    public GameObject Deformation;

    private List<Transform> _gridItemList = new List<Transform>();
    private List<Transform> _itemList = new List<Transform>();
    private Uibase uibase = new Uibase();
    private int curSelectRenewId;
    private bool isGiftOpen;

    private int _curId;

    private CsItemData _csitemdata;
    private CSEquipData _csequipData;
    private ShopData _shopData;

    /// <summary>
    /// Set by OpenPanel. It decides in OkBtnClick whether the item is used from the warehouse or
    /// bought, and it is passed on to the detail and renew subpanels.
    /// </summary>
    private ContrastPanelType _type;

    // 当前形态索引
    private int index;
    private Equipui tempui;
    /// <summary>
    /// Holds form1 and form2 so that index can pick between them.
    /// </summary>
    private int[] perfs = new int[2];

    public int CurSelectRenewId
    {
        get { return curSelectRenewId; }
        set { curSelectRenewId = value; }
    }
    public Callback<int> CallBack;
    private NewShopManager _shopManager;

    public override void Init()
    {
        base.Init();
    }

    public override void onClose()
    {
        base.onClose();
    }

    void Start()
    {

    }

    void OnDestroy()
    {
        foreach (Transform item in _gridItemList)
        {
            GameObject.Destroy(item.gameObject);
        }
    }

    //打开购买面板
    public void OpenPanel(NewShopManager manager, int baseId, ContrastPanelType paneltype = ContrastPanelType.SHOPTYPE, ShopData shopdata = null, Equipui eui = null)
    {
        // The manager is stored for the reopen calls made from ClosePanel, Invoke_Deformation and
        // HudGiftItem, and for RenewPanel.
        _shopManager = manager;
        gameObject.SetActive(true);

        Transform tr = transform.FindChild("Root").GetComponent<Transform>();
        // Moving Root back to the origin undoes the off-screen position set by ClosePanel.
        tr.localPosition = Vector3.zero;
        _type = paneltype;


        _curId = baseId;

        // The deformation button starts hidden and is shown further down only for a transforming
        // item.
        if (Deformation != null)
        {
            Deformation.gameObject.SetActive(false);
        }

        if (paneltype == ContrastPanelType.WAREHOUNSETYPE)
        {
            // In the warehouse, baseId may be a server equipment id. When it matches owned
            // equipment, its xml id is used for the lookup; otherwise baseId is treated as an xml
            // id.
            CSEquipData CsEquipData = ServerEquipData.Inst().GetCsEquipDataById(baseId);
            if (CsEquipData != null)
            {
                EquipTool.GetUIBaseByID(CsEquipData.vXmlId, ref uibase);
            }
            else
            {
                EquipTool.GetUIBaseByID(baseId, ref uibase);
            }
        }
        else
        {
            EquipTool.GetUIBaseByID(baseId, ref uibase);
        }


        if (uibase != null)
        {
            // Shop data passed in by the caller wins; otherwise it is looked up by the item's xml
            // id, and the result may be null.
            _shopData = shopdata??ProxyShopStore.Instance.GetShopDataByItemId(uibase.id);

            Equipcontainer equipcontainerData = EquipTool.GetEquipcontainerDataByID(uibase.id);
            if (equipcontainerData != null)
            {
                // Uses the current index, so after Invoke_Deformation flips it to 1 the second
                // form's performance decides the button.
                int formid = index == 0 ? equipcontainerData.form1 : equipcontainerData.form2;
                Equipform equipformData = EquipTool.GetEquipformDataByID(formid);
                if (equipformData != null)
                {
                    Equipperformance equipperformance = EquipTool.GetEquipperformanceDataByID(equipformData.performanceid[0]);
                    // The button appears when the form's first performance entry has logictype1
                    // equal to 6.
                    if (equipperformance != null && equipperformance.logictype1 == 6 && Deformation != null)
                    {
                        Deformation.gameObject.SetActive(true);
                    }
                }
            }

            // index is cast to the form type, so the model shown follows the current form.
            UpdateUI(baseId, (EquipformType)index, eui);

            if (uibase.type == CUSTOMTYPE.GIFT)
            {
                // Remembers the gift so that ClosePanel can return to it after a content item
                // opened from the gift is closed.
                tempGiftId = baseId;
            }

            BuyShopGoodsPanel _buyShopGoodsPanel = BuyItemPanel.GetComponent<BuyShopGoodsPanel>();
            if (_buyShopGoodsPanel != null)
            {
                // The counter panel is hidden first. It is reopened only for items whose batchuse
                // is 1, either in the warehouse, where canuse decides whether using is allowed, or
                // in the store shop.
                _buyShopGoodsPanel.gameObject.SetActive(false);
                Item item = XmlsManager.Inst.item.getDataById(uibase.id);
                if (item != null && item.batchuse == 1)
                {
                    if (paneltype == ContrastPanelType.WAREHOUNSETYPE)
                    {
                        _buyShopGoodsPanel.OpenPanel(_shopData, uibase, item.canuse == 0 ? false : true);
                        _buyShopGoodsPanel.CanUseCount(uibase.id);
                    }
                    else if (paneltype == ContrastPanelType.SHOPTYPE && this.ShopType == global::ShopType.StoreShop)
                    {
                        _buyShopGoodsPanel.OpenPanel(_shopData, uibase, true);
                    }
                }
            }
        }

        // Registers ClosePanel by name so the phone back key closes this panel.
        PhoneEscapeHandle.OpenSub(this,"ClosePanel");

    }

    void UpdateUI(int baseId, EquipformType formtype = 0, Equipui eui = null)
    {
        // Run only after uibase and _shopData are set, since all three subpanels read them.
        modepanel.ShowModel(uibase, formtype, 0);

        ItemDetail.ShowItemData(uibase, baseId, eui, _type);
        // HudGiftItem is wired so that clicking a content item inside a gift opens that item in
        // this panel.
        ItemDetail.CallBack = HudGiftItem;

        this.RenewPanel.UpdateUI(_shopManager, baseId, _type, _shopData);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void ClosePanel()
    {
        // In the normal case the panel is moved off screen, the right panel's Root is brought
        // back, and a running forced guide advances one step.
        if (!isGiftOpen)
        {
            Transform tr = transform.FindChild("Root").GetComponent<Transform>();
            tr.localPosition = new Vector3(10000, 5, 0);

            Transform tr2 = RightPanel.transform.FindChild("Root").GetComponent<Transform>();
            tr2.localPosition = Vector3.zero;
            // The guide step advances only while compelGuideStep is below guideEndStep, that is,
            // while the forced guide is unfinished.
            if (GameProData.Inst().gameStepData.compelGuideStep < GameProData.Inst().gameStepData.guideEndStep)
            {
                GuideManager.Inst.RunStepEnd();
            }
        }
        else
        {
            // When a gift's content item is being shown, closing goes back to the gift saved in
            // tempGiftId and shows the renew panel again.
            OpenPanel(_shopManager, tempGiftId, ContrastPanelType.SHOPTYPE,null,null);
            isGiftOpen = false;
            RenewPanel.gameObject.SetActive(true);
        }

        // Clearing tempui and index means the next open starts at the first form.
        tempui = null;
        index = 0;
        PhoneEscapeHandle.RemoveSub(this);
    }

    /// <summary>
    /// 确认按钮响应
    /// </summary>
    public void OkBtnClick()
    {
        if (_type == ContrastPanelType.WAREHOUNSETYPE)
        {
            // Warehouse items of type item, gift, debris or box are used rather than bought; any
            // other warehouse type falls through to buying.
            if (uibase.type == CUSTOMTYPE.ITEM || uibase.type == CUSTOMTYPE.GIFT || uibase.type == CUSTOMTYPE.DEBRIS || (uibase.type == CUSTOMTYPE.ITEM && uibase.subclass == 7) || uibase.type == CUSTOMTYPE.BOX)
            {
                Item item = XmlsManager.Inst.item.getDataById(uibase.id);

                BuyShopGoodsPanel _buyShopGoodsPanel = BuyItemPanel.GetComponent<BuyShopGoodsPanel>();
                int curbuycount = _buyShopGoodsPanel.CurBuyCount;

                GameProData.Inst().lastSyntheticId = uibase.id;
                if (item != null)
                {
                    // Debris is used in the fixed amount item.reqnum, not the counter value; for
                    // example a reqnum of 10 sends 10.
                    if (uibase.type == CUSTOMTYPE.DEBRIS)
                    {
                        curbuycount = item.reqnum;
                    }

                }
                else
                {
                    curbuycount = _buyShopGoodsPanel.CurBuyCount;
                }

                // Subclass 7 items are not used directly; their id is stored and the convert
                // window opens.
                if (uibase.type == CUSTOMTYPE.ITEM && uibase.subclass == 7)
                {
                    GameProData.Inst().itemIdToUse = uibase.id;
                    UIManager.GetInstance().ShowWindow(HudType.WinESConvertItem);
                }
                else
                {
                    // 开启宝箱前先确认
                    if (uibase.type == CUSTOMTYPE.BOX && item != null && item.reqnum != 0)
                    {
                        int buyCount = _buyShopGoodsPanel.CurBuyCount;
                        int openCount = buyCount * item.durable;
                        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { string.Format(LanguageManager.GetText("NEWWINSHOP_TIP_OPENCHEST"), openCount) }, SendMsgUseBox, null);
                        return;
                    }
                    ProxyShopStore.Instance.UserItem(uibase, curbuycount);
                }
               
            }
            else
            {
                // Without shop data nothing is bought and the panel stays open.
                if (_shopData == null) { return; }
                BuyShopGoodsPanel _buyShopGoodsPanel = BuyItemPanel.GetComponent<BuyShopGoodsPanel>();

                ProxyShopStore.Instance.BuyGoods(uibase, _shopData, _buyShopGoodsPanel.CurBuyCount);
            }
        }
        else
        {
            if (_shopData == null) { return; }
            BuyShopGoodsPanel _buyShopGoodsPanel = BuyItemPanel.GetComponent<BuyShopGoodsPanel>();

            ProxyShopStore.Instance.BuyGoods(uibase, _shopData, _buyShopGoodsPanel.CurBuyCount);
        }

        ClosePanel();
    }

    /// <summary>
    /// 确认开启宝箱
    /// </summary>
    private void SendMsgUseBox(object param)
    {
        // This is the confirm callback of the box dialog. It uses the counter value at confirm
        // time, then closes the panel.
        BuyShopGoodsPanel _buyShopGoodsPanel = BuyItemPanel.GetComponent<BuyShopGoodsPanel>();
        if (_buyShopGoodsPanel != null)
        {
            ProxyShopStore.Instance.UserItem(uibase, _buyShopGoodsPanel.CurBuyCount);
        }
        ClosePanel();
    }

    public GameObject cloneGuideIcon;
    private Transform saveGuideIcon;

    public void CreateGuideIocn()
    {
        Transform OkBtnTransform = OkBtn.transform;
        if (OkBtnTransform != null)
        {
            // The guide icon is cloned once and reused. Each call reparents it under the OK button
            // and resets its scale and position.
            if (saveGuideIcon == null)
            {
                saveGuideIcon = Instantiate(cloneGuideIcon.transform) as Transform;
            }
            saveGuideIcon.parent = OkBtnTransform;
            saveGuideIcon.localScale = new Vector3(1f, 1f, 1f);
            saveGuideIcon.localPosition = new Vector3(0f, 0f, 0f);

            // Adding it to guideIconList lets the guide system reach the icon.
            GameProData.Inst().guideIconList.Add(saveGuideIcon);
        }
        else
        {
            Debug.Log("RenewGoodsPanel CreateGuideIocn error  ");
        }

    }

    //对比
    public void Invoke_OpenContrastPanel()
    {
        // Root is moved off screen as in ClosePanel.
        Transform tran = transform.FindChild("Root");
        tran.GetComponent<Transform>().localPosition = new Vector3(10000, 5, 0);

        if (uibase.type != CUSTOMTYPE.UAV)
        {
            Equipui equipuiData = tempui == null ? EquipTool.GetEquipuiDataByEquip(uibase.id) : tempui;
        }
        else
        {
            Uavcontainer uavcontainerData = XmlsManager.Inst.UavContainerData.GetDataByID(uibase.id);
            if (uavcontainerData != null)
            {
                Uavui uavuiData = XmlsManager.Inst.uavui.GetDataByID(uavcontainerData.uiid);
            }
        }
        index = 0;
    }

    //切换变形形态
    public void Invoke_Deformation()
    {
        // Flips between the two forms: 0 becomes 1, and 1 becomes 0.
        index = 1 - index;
        Equipcontainer equipcontainerData = EquipTool.GetEquipcontainerDataByID(uibase.id);
        perfs[0] = equipcontainerData.form1;
        perfs[1] = equipcontainerData.form2;
        Equipform equipformData = EquipTool.GetEquipformDataByID(perfs[index]);
        Equipui equipuiData = EquipTool.GetEquipuiDataByID(equipformData.uiid);
        if (equipuiData != null)
        {
            tempui = equipuiData;
            // Reopens the panel on the container id with the new form's UI data. tempui keeps that
            // data for Invoke_OpenContrastPanel.
            OpenPanel(_shopManager, equipcontainerData.id, ContrastPanelType.SHOPTYPE, null, equipuiData);
            UIModelManager.Instance.UpdateModel(uibase.id, (EquipformType)index);
        }
    }

    /// <summary>
    /// 展示提示
    /// </summary>
    public void Invoke_Noticetip()
    {
        // uibase is checked first; the server equipment data is consulted only when uibase is
        // null.
        if (uibase != null)
        {
            NoticePanel.Show(WinVipNoticePanel.NoticeType.Weapons, uibase.description);
        }
        else if (_csequipData != null)
        {
            if (_csequipData.type == CUSTOMTYPE.EQUIP)
            {
                Equipui eui = EquipTool.GetEquipuiDataByEquip(_csequipData.vXmlId);
                if (eui != null)
                {
                    NoticePanel.Show(WinVipNoticePanel.NoticeType.Weapons, eui.description);
                }
            }
            else if (_csequipData.type == CUSTOMTYPE.SKIN)
            {
                Skin skin = XmlsManager.Inst.skin.GetSkinDataById(_csequipData.vXmlId);
                if (skin != null)
                {
                    NoticePanel.Show(WinVipNoticePanel.NoticeType.Weapons, skin.description);
                }
            }
        }
    }

    /// <summary>
    /// 装备
    /// </summary>
    /// <param name="ServerId"></param>
    public void EquipWeapons(int ServerId)
    {
        if (parentPanel != null)
        {
            CSEquipData CsEquipData = ServerEquipData.Inst().GetCsEquipDataById(ServerId);
            if (CsEquipData != null)
            {
                // Looks up the slot of the owned equipment in the parent's weapons panel and
                // selects it there by server id.
                int getPos = parentPanel.WeaponsPanel.GetPos(CsEquipData);
                parentPanel.WeaponsPanel.NotifyItemClick(CsEquipData.ServerId);
                NetSendGunGroupData sendGunGroup = new NetSendGunGroupData(getPos, CsEquipData.ServerId);
            }
        }

    }

    /// <summary>
    /// A value of -1 means no gift has been opened yet.
    /// </summary>
    private int tempGiftId = -1;
    private void HudGiftItem(int id)
    {
        // OpenPanel only overwrites tempGiftId when the opened item is itself a gift, so the
        // parent gift stays remembered. isGiftOpen then routes ClosePanel back to it.
        OpenPanel(_shopManager, id, ContrastPanelType.SHOPTYPE);
        isGiftOpen = true;
        RenewPanel.gameObject.SetActive(false);
    }
}
