/*
 * Fills a details panel for one item from one of three sources: a shop entry (InitData), a Uibase
 * the caller already holds (InitUibase), or a warehouse record (InitBaseData). Each path fills the
 * UAV level, class tag and star row, then calls the UpdataUI override. That override toggles the
 * UAV block, the suit logo and the gift part around the base class's own redraw. Every path wires
 * the return button through InitEvent. Clicking it hides the panel, fires onCallback and removes
 * the panel from PhoneEscapeHandle, which InitData registers it with.
 */
using UnityEngine;

public class UIDetailsPanel : UIDetailsPanelBase
{
    public Callback onCallback;

    public GameObject btnReturn;
    public GameObject UAVRoot;

    public UILabel uavLv;
    public UISprite uivTag;
    public GameObject uavStart;

    public GameObject PM;
    public UILabel PmLevel;

    public UISprite suliLogo;


    /// <summary>
    /// Receives each lookup result through ref from EquipTool.GetUIBaseByID, so every Init call
    /// replaces the previous item's data in this one field.
    /// </summary>
    private Uibase uibase = new Uibase();

    /// <summary>
    /// With a null shopdata nothing is redrawn; only the return button is wired and the panel
    /// registered with the escape handler.
    /// </summary>
    public void InitData(ShopData shopdata)
    {
        if (shopdata != null)
        {
            //显示是否可以兑换 star 等
            base.InitShopData(shopdata);

            // Shop items always show level 1 here; InitBaseData instead shows the owned gun's
            // gunLevel.
            this.uavLv.text = UITools.GetLevelStr(1);
            Uavui uivData = UavTool.GetUavUIByConId(shopdata.ItemID);
            if (uivData!=null)
            {
                int tag = uivData.advanced;
                // The sprite name is the prefix plus the advanced value, e.g. advanced 2 gives
                // comm_1_icon_lj_class_2.
                this.uivTag.spriteName = "comm_1_icon_lj_class_" + tag;
                

                int count = uivData.quality;
                int starcount = this.uavStart.transform.childCount;
                // The stars are prebuilt children of uavStart; the first quality of them are
                // shown, so quality 3 with five children shows indices 0 to 2, and a quality above
                // the child count shows them all.
                for (int i = 0; i < starcount; i++)
                {
                    this.uavStart.transform.GetChild(i).gameObject.SetActive(i < count);
                }
            }
            
            if (PM!=null)
            {
                // PM shows only when LimitType is 3, but its label is written with LimitParam
                // either way.
                PM.SetActive(shopdata.LimitType == 3 ? true : false);
                PmLevel.text = shopdata.LimitParam.ToString();
            }

            // uibase must be resolved before UpdataUI, which reads its type and id.
            EquipTool.GetUIBaseByID(shopdata.ItemID, ref uibase);
            base.InitShopData(shopdata);
            UpdataUI(uibase);

            // The logo is hidden first so an item failing any check shows no logo left from a
            // previous item; it is shown only when Suitid is at least 101, Equipui data exists and
            // a non-empty sprite name comes back.
            if (suliLogo!=null)
            {
                suliLogo.gameObject.SetActive(false);
                Equipcontainer ec = EquipTool.GetEquipcontainerDataByID(shopdata.ItemID);
                if (ec != null && ec.Suitid >= 101)
                {
                    Equipui eqdata = EquipTool.GetEquipuiDataByEquip(uibase.id);
                    if (eqdata != null)
                    {
                        string suspname = UIHandle.GetWeaponsQualifyingSuperLogo(eqdata.qualityclass);
                        if (suspname != string.Empty && suspname != null)
                        {
                            suliLogo.spriteName = suspname;

                            suliLogo.atlas = UITools.UpdateAtlas(suspname);
                            suliLogo.gameObject.SetActive(true);
                        }
                    }

                }
            }

        }
        InitEvent();
        // Registers this panel with the escape handler under the OnClickReturn name and btnReturn;
        // OnClickReturn removes it again.
        PhoneEscapeHandle.OpenSub(this, "OnClickReturn", btnReturn);
    }

    /// <summary>
    /// The parameter shadows the uibase field, so the field keeps whatever an earlier call stored.
    /// </summary>
    public void InitUibase(Uibase uibase)
    {
        this.uavLv.text = UITools.GetLevelStr(1);
        Uavui uivData = UavTool.GetUavUIByConId(uibase.id);
        if (uivData != null)
        {
            int tag = uivData.advanced;
            this.uivTag.spriteName = "comm_1_icon_lj_class_" + tag;


            int count = uivData.quality;
            int starcount = this.uavStart.transform.childCount;
            for (int i = 0; i < starcount; i++)
            {
                this.uavStart.transform.GetChild(i).gameObject.SetActive(i < count);
            }
        }


        // The return button is hidden while WarehouseUtility.IsactivityOpen is set and shown
        // otherwise.
        if (WarehouseUtility.IsactivityOpen)
        {
            btnReturn.gameObject.SetActive(false);
        }
        else
        {
            btnReturn.gameObject.SetActive(true);
        }
        UpdataUI(uibase);
        InitEvent();
    }

    public void InitBaseData(CSDataBase basedata)
    {
        if (basedata != null)
        {

            // On tab 2 the record may be an item or an equipment; the item id or the equipment's
            // vXmlId resolves the Uibase, and the UAV widgets and suit logo are left as they were.
            if (WarehouseUtility.tab == 2)
            {
                CsItemData itemdata = basedata as CsItemData;
                if (itemdata != null)
                {
                    EquipTool.GetUIBaseByID(itemdata.ItemId, ref uibase);
                }
                else
                {
                    CSEquipData eqdata = basedata as CSEquipData;
                    if (eqdata != null)
                    {
                        EquipTool.GetUIBaseByID(eqdata.vXmlId, ref uibase);
                    }
                }
            }
            else
            {
                // On other tabs a record that is not equipment leaves uibase from the previous
                // call, which UpdataUI then redraws.
                CSEquipData eqdata = basedata as CSEquipData;

                if (eqdata != null)
                {
                    this.suliLogo.gameObject.SetActive(false);
                    this.uavLv.text = UITools.GetLevelStr(eqdata.gunLevel);
                    Uavui uivData = UavTool.GetUavUIByConId(eqdata.vXmlId);
                    if (uivData != null)
                    {
                        int tag = uivData.advanced;
                        this.uivTag.spriteName = "comm_1_icon_lj_class_" + tag;


                        int count = uivData.quality;
                        int starcount = this.uavStart.transform.childCount;
                        for (int i = 0; i < starcount; i++)
                        {
                            this.uavStart.transform.GetChild(i).gameObject.SetActive(i < count);
                        }
                    }
                    base.InitBaseData(eqdata);
                    // When surplusTime is not -1, the shop entry matching vXmlId, if one exists,
                    // also fills the shop fields.
                    if (eqdata.surplusTime != -1)
                    {
                        ShopData data = WarehouseUtility.GetItemISShop(eqdata.vXmlId);
                        if (data != null)
                        {
                            InitShopData(data);
                        }
                    }

                    // Resolved after the base class has drawn from the record itself, and just
                    // before UpdataUI reads it.
                    EquipTool.GetUIBaseByID(eqdata.vXmlId, ref uibase);

                }
            }
            UpdataUI(uibase);
        }
        InitEvent();
    }

    /// <summary>
    /// Assigns rather than adds the handler, so repeated Init calls leave one click handler.
    /// </summary>
    private void InitEvent()
    {
        UIEventListener.Get(btnReturn).onClick = OnClickReturn;
    }

    /// <summary>
    /// Hides the panel first, then notifies the listener, then unregisters from the escape handler.
    /// </summary>
    private void OnClickReturn(GameObject go)
    {
        this.gameObject.SetActive(false);
        OnCallback();
        PhoneEscapeHandle.RemoveSub(this);
    }

    protected override void InitShopData(ShopData shopData)
    {
        base.InitShopData(shopData);
    }
    protected override void UpdataUI(Uibase uibase)
    {
        // UAVRoot is shown only for UAV items.
        UAVRoot.SetActive(uibase.type == CUSTOMTYPE.UAV ? true : false);
        base.UpdataUI(uibase);
        if (suliLogo != null)
        {
            // Same suit logo rule as InitData, keyed on uibase.id for both lookups.
            this.suliLogo.gameObject.SetActive(false);
            Equipcontainer ec = EquipTool.GetEquipcontainerDataByID(uibase.id);
            if (ec != null && ec.Suitid >= 101)
            {
                Equipui eqdata = EquipTool.GetEquipuiDataByEquip(uibase.id);
                if (eqdata != null)
                {
                    string suspname = UIHandle.GetWeaponsQualifyingSuperLogo(eqdata.qualityclass);
                    if (suspname != string.Empty && suspname != null)
                    {
                        suliLogo.spriteName = suspname;

                        suliLogo.atlas = UITools.UpdateAtlas(suspname);
                        this.suliLogo.gameObject.SetActive(true);
                    }
                }

            }
        }
        // Gift and box items drive the component at PartList[6], passing the Uibase and routing
        // its callback back to this panel's OnCallback.
        if (uibase.type == CUSTOMTYPE.GIFT || uibase.type == CUSTOMTYPE.BOX)
        {
            UIGiftPanel giftPartController = PartList[6].GetComponent<UIGiftPanel>();
            if (giftPartController != null)
            {
                giftPartController.Init(uibase);
                giftPartController.onCallback = OnCallback;
            }
        }
    }

    /// <summary>
    /// Instantiates the Hud/UIDetailsPanel prefab from Resources, parents it under root and resets
    /// its transform; the caller gets the GameObject and must fetch the component itself.
    /// </summary>
    public static GameObject Load(Transform root)
    {
        GameObject panel = Resources.Load("Hud/UIDetailsPanel", typeof(GameObject)) as GameObject;
        panel = (GameObject)MonoBehaviour.Instantiate(panel);
        panel.transform.parent = root;
        panel.transform.Reset();

        return panel;
    }


    /// <summary>
    /// base.OnCallback runs only when a listener is set, so with no listener neither side is
    /// notified.
    /// </summary>
    protected override void OnCallback()
    {
        if (onCallback != null)
        {
            this.onCallback();
            base.OnCallback();
        }
    }

    /// <summary>
    /// Shows or hides only the return button; the panel itself stays as it is.
    /// </summary>
    public void SetClose(bool active)
    {
        btnReturn.SetActive(active);
    }

}
