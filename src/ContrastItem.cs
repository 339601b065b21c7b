/*
 * Fills one row of the comparison list with either a shop offer or an owned warehouse item, and
 * passes taps on to whoever set its callbacks. UpdateUI first hides or resets every optional
 * widget. It then takes the shop branch (price, currency, discount) or the warehouse branch
 * (expiry, equip state, button label). Finally it paints the shared quality background, icon, name
 * and super logo from the Uibase held in _data. The id stored by UpdateUI is what the click
 * handlers later send out, so UpdateUI must run before a tap means anything.
 */
using CSUI.Core;
using System;
using UnityEngine;

public class ContrastItem : CSBaseItemPrefab
{
    /// <summary>
    /// Shop configuration for the current item; it is set only in the shop branch of UpdateUI and
    /// left as it was otherwise.
    /// </summary>
    private ShopData _shopData = null;
    public ShopData ShopData { get { return _shopData; } set { _shopData = value; } }

    /// <summary>
    /// Display data for the shown item; it starts as an empty Uibase, is filled by reference
    /// through EquipTool.GetUIBaseByID in either branch, and is then read by the shared tail of
    /// UpdateUI.
    /// </summary>
    private Uibase _data = new Uibase();
    public Uibase Data { get { return _data; } set { _data = value; } }

    /// <summary>
    /// Raised by Invoke_Click with _ItemId, while onEquipCallback is raised by Invoke_BuyClick with
    /// the resolved equipment record.
    /// </summary>
    public Callback<int> onCallback = null;
    public Callback<CSEquipData> onEquipCallback = null;

    public UISprite clickBg;
    public UILabel LeftTime;

    public GameObject PermObj;
    public UISprite logo;
    public UISprite selectBg;
    /// <summary>
    /// Holds the id last passed to UpdateUI: a shop item id in shop mode, or a server equipment id
    /// in warehouse mode, since that branch looks it up in ServerEquipData.
    /// </summary>
    public int _ItemId = 0;

    public UILabel BuyBtnLab;       //购买按钮上的文字
    public UISprite btnBackground;  //购买按钮背景

    //type 1 商品 2 库存
    public void UpdateUI(int ItemId, ContrastPanelType Type)
    {
        // Resetting first means a discount tag, slot badge or selection left by an earlier call on
        // this same row does not carry over to the new item.
        CSEquipData data = null;
        _ItemId = ItemId;
        if (disCount != null) { disCount.SetActive(false); }
        if (disCountLbl != null) { disCountLbl.text = string.Empty; }
        if (NumberLbl != null) { NumberLbl.gameObject.SetActive(false); }
        if (GroundId != null) { GroundId.gameObject.SetActive(false); }
        if (ReadyEquip != null) { ReadyEquip.gameObject.SetActive(false); }
        if (logo != null) { logo.gameObject.SetActive(false); }
        if (clickBg != null) { clickBg.gameObject.SetActive(false); }
        if (selectBg != null) { selectBg.gameObject.SetActive(false); }
        if (BuyBtn != null) { BuyBtn.gameObject.SetActive(true); }
        if (Superlogo != null) { Superlogo.gameObject.SetActive(false); }
        if (Type == ContrastPanelType.SHOPTYPE)
        {
            EquipTool.GetUIBaseByID(ItemId, ref _data);
            _shopData = ProxyShopStore.Instance.GetShopDataByItemId(ItemId);
            Uibase costDataBase = new Uibase();
            // The currency icon comes from the Uibase of _shopData.BuyType, which is used here as
            // an item id for the lookup.
            if (_shopData != null) { EquipTool.GetUIBaseByID(_shopData.BuyType, ref costDataBase); }
            if (_shopData != null)
            {
                if (costDataBase != null)
                {
                    if (CostSprite != null)
                    {
                        CostSprite.spriteName = costDataBase.spriteid;
                        CostSprite.atlas = UITools.UpdateAtlas(costDataBase.spriteid);
                        CostSprite.MakePixelPerfect();
                        // MakePixelPerfect sizes the sprite to its native pixels, and the fixed
                        // 0.4 scale applied afterwards shrinks it to sit beside the price.
                        CostSprite.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    }
                    if (CostLabel != null)
                    {
                        CostLabel.text = _shopData.CurBuyPrice.ToString();
                        // The price label is hidden when CanBuy equals 2 and shown for any other
                        // value.
                        CostLabel.gameObject.SetActive(_shopData.CanBuy == 2 ? false : true);
                    }
                }
                if (Selllogo != null)
                {
                    Selllogo.spriteName = UIHandle.GetShopSellLogo(_shopData.Identify);
                }
                if (LeftTime != null)
                {
                    LeftTime.transform.parent.gameObject.SetActive(false);
                }
                UITools.ParseDataToTimes(BuyTimeLbl, _shopData.ItemCount, _data.weaponsoft);
                // A discount is shown only when the current price differs from the list price.
                if (_shopData.BuyPrice != _shopData.CurBuyPrice)
                {
                    if (disCount != null) { disCount.SetActive(true); }
                    // The ratio is shown on a ten-point scale with one decimal: CurBuyPrice 80 and
                    // BuyPrice 100 give 80 / 100 * 10 = 8.0, so the label reads "8.0" followed by
                    // the localized discount text.
                    if (disCountLbl != null) { disCountLbl.text = (((float)_shopData.CurBuyPrice) / _shopData.BuyPrice * 10.0f).ToString("F1") + LanguageManager.GetText("NEWWINSHOP_LABEL_DISCOUNT"); }
                    if (priceLbl != null) { priceLbl.text = LanguageManager.GetText("NEWWINSHOP_LABEL_ORIGINALPRICE") + _shopData.BuyPrice.ToString(); }
                    // The mask behind the original price is sized to the printed text plus 4
                    // pixels, so the original-price label must already hold its new text at this
                    // point.
                    maskBg.width = (int)priceLbl.printedSize.x + 4;
                    // Subtracting Time.realtimeSinceStartup makes RemainTime an end moment on that
                    // same clock, and the difference is the remaining seconds passed to
                    // ParseTimeToDay.
                    if (disCountTimeLbl != null) { disCountTimeLbl.text = LanguageManager.GetText("NEWWINSHOP_LABEL_SURPLUS") + UITools.ParseTimeToDay(_shopData.RemainTime - Time.realtimeSinceStartup) + LanguageManager.GetText("NEWWINSHOP_LABEL_DAY"); }
                }
            }
        }
        else
        {
            // In warehouse mode ItemId is a server equipment id, and the config id used for
            // display comes from the record's vXmlId.
            data = ServerEquipData.Inst().GetCsEquipDataById(ItemId);
            if (data != null)
            {
                EquipTool.GetUIBaseByID(data.vXmlId, ref _data);
                // A positive surplusTime shows the countdown and hides PermObj; zero or less shows
                // PermObj and hides the countdown's parent object.
                if (data.surplusTime > 0)//有时间
                {
                    if (PermObj != null) { PermObj.SetActive(false); }
                    if (LeftTime != null)
                    {
                        LeftTime.transform.parent.gameObject.SetActive(true);
                        LeftTime.text = UITools.ParseDataToTimes(data.surplusTime, _data.type, null);
                    }
                }
                else
                {
                    if (PermObj != null) { PermObj.SetActive(true); } //没有时间

                    if (LeftTime != null)
                    {
                        LeftTime.transform.parent.gameObject.SetActive(false);
                    }
                }
            }

            if (Selllogo != null) { Selllogo.gameObject.SetActive(false); }

            if (logo != null) { logo.gameObject.SetActive(true); };
            if (CostSprite != null) { CostSprite.gameObject.SetActive(false); };
            if (CostLabel != null) { CostLabel.gameObject.SetActive(false); };
            if (logo != null) { logo.spriteName = "comm_1_icon_time"; }
            if (BuyTimeLbl != null) { BuyTimeLbl.gameObject.SetActive(false); } //时间变更成标签

            // Default warehouse button is the equip text on a yellow background; the slot check
            // below may switch it to the down text on blue.
            if (BuyBtnLab != null)
            {
                BuyBtnLab.text = LanguageManager.GetText("NEWWINWAREHOUSE_EQUIP");
                BuyBtnLab.color = new Color32(77, 44, 8, 255);//商城购买按钮文字
            }

            if (btnBackground != null)
            {
                btnBackground.spriteName = "comm_1_btn_yellow_L";
            }

            // CheckIsInWeapons gives an index for the server id; only 0 to 5 count as equipped
            // here, and -1 is used when no record was found, so the badge logic is skipped.
            int index = data != null ? GameProData.Inst().equipList.CheckIsInWeapons(data.ServerId) : -1;
            // Equipped skins lose the button entirely, while other types get the down label and a
            // slot badge named from the index plus one, so index 2 gives "comm_1_icon_bag_3".
            if (index >= 0 && index <= 5)
            {
                ReadyEquip.gameObject.SetActive(true);
                if (_data.type == CUSTOMTYPE.SKIN)
                {
                    BuyBtn.gameObject.SetActive(false);
                }
                else
                {
                    if (BuyBtnLab != null)
                    {
                        BuyBtnLab.text = LanguageManager.GetText("NEWWINWAREHOUSE_DOWN");
                        BuyBtnLab.color = new Color32(7, 44, 95, 255);//商城购买按钮文字
                    }
                    if (btnBackground != null)
                    {
                        btnBackground.spriteName = "comm_1_btn_blue_L";
                    }
                    if (GroundId != null)
                    {
                        GroundId.spriteName = string.Format("comm_1_icon_bag_{0}", index + 1);
                        GroundId.gameObject.SetActive(true);
                    }
                }
            }

        }
        // This tail runs in both modes on whatever _data holds at this point.
        if (_data != null)
        {
            if (background != null) { background.spriteName = UIHandle.GetWeaponQualityBackgroundColor(_data.quality); }
            if (GoodsPic != null)
            {
                GoodsPic.atlas = UITools.UpdateAtlas(_data.spriteid);
                GoodsPic.spriteName = _data.spriteid;
                GoodsPic.MakePixelPerfect();
            }
            if (GoodsName != null) { GoodsName.text = UIHandle.GetWeaponQualityColor(_data.quality, _data.name); }
            if (Superlogo != null)
            {
                // The super logo appears only when an Equipui entry exists for _data.id; otherwise
                // it stays hidden from the reset at the top.
                Equipui ui = EquipTool.GetEquipuiDataByEquip(_data.id);
                if (ui != null && Superlogo != null)
                {
                    Superlogo.spriteName = UIHandle.GetWeaponsQualifyingSuperLogo(ui.qualityclass);
                    Superlogo.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Re-evaluates the slot badge for one server id without a full UpdateUI: indexes 0 to 2 show
    /// the badge and ReadyEquip, and any other result clears and hides both.
    /// </summary>
    public void weaponsState(int ServerId)
    {
        int index = GameProData.Inst().equipList.CheckIsInWeapons(ServerId);

        if (index == 0 || index == 1 || index == 2)
        {
            if (GroundId != null)
            {
                GroundId.spriteName = string.Format("comm_1_icon_bag_{0}", index + 1);
                GroundId.gameObject.SetActive(true);
            }
            if (ReadyEquip != null) { ReadyEquip.gameObject.SetActive(true); }
        }
        else
        {
            if (GroundId != null)
            {
                GroundId.spriteName = string.Empty;
                GroundId.gameObject.SetActive(false);
            }
            if (ReadyEquip != null) { ReadyEquip.gameObject.SetActive(false); }
        }
    }
    /// <summary>
    /// ClickBg, UnClickBg and UpdateSelectBg use clickBg and selectBg without null checks, so those
    /// fields must be assigned on the prefab.
    /// </summary>
    public void ClickBg(string ClickbgName)
    {
        clickBg.gameObject.SetActive(true);
        clickBg.spriteName = ClickbgName;
    }

    public void UnClickBg()
    {
        clickBg.gameObject.SetActive(false);
        clickBg.spriteName = string.Empty;
    }

    public void UpdateSelectBg(string ClickbgName)
    {
        selectBg.gameObject.SetActive(true);
        selectBg.spriteName = ClickbgName;
    }
    //商城Item点击
    public void Invoke_Click()
    {
        if (onCallback != null)
        {
            onCallback(_ItemId);
        }
    }
    //购买按钮
    public void Invoke_BuyClick()
    {
        // Resolves _ItemId through ServerEquipData, so it fires only for ids found there, which is
        // the warehouse-mode case; with no listener or no record nothing happens.
        if (onEquipCallback != null)
        {
            CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(_ItemId);
            if (data != null)
            {
                onEquipCallback(data);
            }
        }
    }
}
