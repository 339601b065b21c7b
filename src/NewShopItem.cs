/*
 * Draws one shop goods card from a ShopData and opens the buy panel when clicked. UpdateUI looks
 * up the item's Uibase by ItemID and sets quality colours, icon, price, discount, count or
 * duration, and for LimitType 4 a daily limit with an increasing price. Click deals with the
 * forced guide, opens the manager's buy panel and then shows the item's model through ItemClick.
 * While enabled, the card listens on three broadcast channels and redraws itself when a purchase,
 * equip click or data refresh concerns its item.
 */
using UnityEngine;
using Combat;
using Broadcast;

public class NewShopItem : CSBaseItemPrefab
{
    private ShopData _shopData;
    public UISprite debris;
    public ShopData ShopData
    {
        set { _shopData = value; }
        get { return _shopData; }
    }

    private NewShopManager _shopManager;

    private string itemName;
    private bool _bInit = false;

    #region UpdateInterface

    private Uibase uibase = new Uibase();
    public Uibase Data
    {
        set { uibase = value; }
        get { return uibase; }
    }
    #endregion

    //初始化
    public void UpdateUI(ShopData shopData, NewShopManager shopManager)
    {
        _shopManager = shopManager;
        _shopData = shopData;

        // Optional markers are hidden first; of them, only Selllogo and Superlogo can be shown
        // again below.
        if (ReadyEquip != null)
        {
            ReadyEquip.gameObject.SetActive(false);
        }
        if (GroundId != null)
        {
            GroundId.gameObject.SetActive(false);
        }
        if (Selllogo != null)
        {
            Selllogo.gameObject.SetActive(false);
        }
        if (Superlogo != null)
        {
            Superlogo.gameObject.SetActive(false);
        }
        if (shopData != null)
        {
            // Fills uibase in place from the item id; if shopData is null, the previous uibase is
            // kept.
            EquipTool.GetUIBaseByID(_shopData.ItemID, ref uibase);
        }
        if (uibase != null && shopData != null)
        {
            if (background != null)
                background.spriteName = UIHandle.GetWeaponQualityBackgroundColor(uibase.quality);
            itemName = uibase.name;
            if (Selllogo != null)
            {
                Selllogo.spriteName = UIHandle.GetShopSellLogo(_shopData.Identify);
                Selllogo.gameObject.SetActive(true);
            }
            Equipui equipui = EquipTool.GetEquipuiDataByEquip(uibase.id);
            if (equipui != null)
            {
                Superlogo.spriteName = UIHandle.GetWeaponsQualifyingSuperLogo(equipui.qualityclass);
                Superlogo.gameObject.SetActive(true);
            }

            TitleBg.spriteName = UIHandle.GetWeaponQualityTitleColor(uibase.quality);
            GoodsPic.spriteName = uibase.spriteid;
            GoodsPic.atlas = UITools.UpdateAtlas(uibase.spriteid);
            GoodsPic.MakePixelPerfect();
            GoodsName.text = UITools.ChangeLblTextRGB(uibase.quality, uibase.name);
            UITools.SetIconBg(_shopData.BuyType, CostSprite);
            CostSprite.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            WeaponTypeIcon.spriteName = EquipTool.GetSubclassTagSpriteid(uibase.subclass);
            WeaponTypeIcon.MakePixelPerfect();
            CostLabel.text = _shopData.CurBuyPrice.ToString();
            // The cost is hidden when CanBuy is 2.
            CostLabel.gameObject.SetActive(_shopData.CanBuy == 2 ? false : true);
            debris.gameObject.SetActive(uibase.type == CUSTOMTYPE.DEBRIS ? true : false);
            BuyBtnLabel.text = LanguageManager.GetText("NEWWINSHOP_LABEL_DETSILS");

            if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                uavskillImage.spriteName = UITools.GetSpriteBySkill(uibase.quality);
                uavskillImage.gameObject.SetActive(true);
                uavskillImage.MakePixelPerfect();
            }
            else
            {
                uavskillImage.spriteName = string.Empty;
                uavskillImage.gameObject.SetActive(false);
            }
            //折扣
            if (_shopData.BuyPrice != _shopData.CurBuyPrice)
            {
                disCount.SetActive(true);
                // The discount is shown as a 0–10 figure with one decimal; a price of 80 against
                // 100 gives "8.0" followed by the localized suffix.
                disCountLbl.text = ((float)_shopData.CurBuyPrice / _shopData.BuyPrice * 10).ToString("F1") + LanguageManager.GetText("NEWWINSHOP_LABEL_DISCOUNT");
                priceLbl.text = LanguageManager.GetText("NEWWINSHOP_LABEL_ORIGINALPRICE") + _shopData.BuyPrice.ToString();
                maskBg.width = (int)priceLbl.printedSize.x + 4;
                // RemainTime is read against Time.realtimeSinceStartup, and the difference is
                // turned into days.
                disCountTimeLbl.text = LanguageManager.GetText("NEWWINSHOP_LABEL_SURPLUS") + UITools.ParseTimeToDay(_shopData.RemainTime - Time.realtimeSinceStartup) + LanguageManager.GetText("NEWWINSHOP_LABEL_DAY");
            }
            else
            {
                disCount.SetActive(false);
            }

            // Stackable types show a count such as "x5", and every other type shows a duration
            // built from ItemCount.
            if (uibase.type == CUSTOMTYPE.ITEM || uibase.type == CUSTOMTYPE.GIFT || uibase.type == CUSTOMTYPE.DEBRIS || uibase.type == CUSTOMTYPE.UAVEXPITEM || uibase.type == CUSTOMTYPE.UAVPICTURE || uibase.type == CUSTOMTYPE.UAVMAKEMATERIAL || uibase.type == CUSTOMTYPE.UAVREMODELMATERIAL || uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL || uibase.type == CUSTOMTYPE.UAVADVANCEDMATERIAL)
            {
                NumberLbl.text = "x" + _shopData.ItemCount.ToString();
                NumberLbl.gameObject.SetActive(true);
                BuyTimeLbl.gameObject.SetActive(false);
            }
            else
            {
                BuyTimeLbl.gameObject.SetActive(true);
                BuyTimeLbl.text = UITools.ParseDataToTimes(_shopData.ItemCount, uibase.type, null);
                NumberLbl.gameObject.SetActive(false);
            }
            // LimitType 4 is a daily limit. The daily-list entry's LimitParam counts purchases
            // already made, and the remaining count is the limit minus that.
            if (shopData.LimitType == 4)
            {
                //商品限购数 - 已购买数 
                ShopData dailyShoppinggoods = null;
                if (ProxyShopStore.Instance.dailyList.ContainsKey(shopData.ShopID))
                {
                    dailyShoppinggoods = ProxyShopStore.Instance.dailyList[shopData.ShopID];
                    if(uavskilllab != null)
                    {
                        uavskilllab.text = string.Format("{0}{1}", LanguageManager.GetText("NEWWINSHOP_LABEL_PURCHASECOUNT"), (shopData.LimitParam - dailyShoppinggoods.LimitParam));
                        // The k-th purchase (counting from 0) costs BuyPrice + k·Coefficient, so n
                        // purchases total n·BuyPrice + n(n−1)/2·Coefficient. The label shows the
                        // difference for the next one. With BuyPrice 100, Coefficient 20 and 2
                        // bought: cur = 220, next sum = 360, so 140 is shown.
                        int curPrice = (int)(shopData.BuyPrice * dailyShoppinggoods.LimitParam + dailyShoppinggoods.LimitParam * (dailyShoppinggoods.LimitParam - 1) * shopData.Coefficient * 0.5);
                        int nextPrice = dailyShoppinggoods.LimitParam + 1;
                        int nextPriceSum = (int)(shopData.BuyPrice * nextPrice + nextPrice * (nextPrice - 1) * shopData.Coefficient * 0.5);
                        int subPrice = nextPriceSum - curPrice;
                        CostLabel.text = subPrice.ToString();
                        uavskilllab.gameObject.SetActive(true);
                    }
                }
                else
                {
                    uavskilllab.text = string.Format("{0}{1}", LanguageManager.GetText("NEWWINSHOP_LABEL_PURCHASECOUNT"), shopData.LimitParam);
                    CostLabel.text = shopData.CurBuyPrice.ToString();
                    uavskilllab.gameObject.SetActive(true);
                }
                uavskillRoot.gameObject.SetActive(true);

            }
            else
            {
                uavskillRoot.gameObject.SetActive(false);
                uavskilllab.gameObject.SetActive(false);
            }
        }
    }

    //处理点击事件，显示弹窗
    public void ItemClick()
    {
        //显示模型
        if (uibase != null)
        {
            // Only equipment, skins and drones whose weaponsoft is not 7 or 8 show a model. A
            // drone card passes its own id with server id 0; other cards pass the default drone
            // from the equip list, or zeros if there is none.
            if (uibase.type == CUSTOMTYPE.EQUIP || uibase.type == CUSTOMTYPE.SKIN || uibase.type == CUSTOMTYPE.UAV)
            {
                if (uibase.weaponsoft != 7 && uibase.weaponsoft != 8)
                {
                    UIModelManager.Instance.UpdateModel(uibase.id, EquipformType.Form1);

                    int uservid = 0;
                    int uaservXmlid = 0;

                    if (uibase.type == CUSTOMTYPE.UAV)
                    {
                        uaservXmlid = uibase.id;
                    }
                    else
                    {
                        CSEquipData csEquipData = GameProData.Inst().equipList.GetDefaultUavId();
                        if (csEquipData != null)
                        {
                            uservid = csEquipData.ServerId;
                            uaservXmlid = csEquipData.vXmlId;
                        }
                    }
                    _shopManager.ShowFight(uservid, uaservXmlid);
                }
            }
        }

    }

    public void Click()
    {
        // While the forced guide is running and its icon is visible, only the card whose ItemID
        // equals the guide's des parsed as an int goes on, and it ends that guide step. Clicks on
        // any other card are ignored.
        if (GameProData.Inst().gameStepData.compelGuideStep < GameProData.Inst().gameStepData.guideEndStep && _shopManager.saveGuideIcon != null && _shopManager.saveGuideIcon.gameObject.GetActive())
        {
            if (_shopData.ItemID == int.Parse(GuideManager.Inst.guideData.des))
            {
                _shopManager.saveGuideIcon.gameObject.SetActive(false);
                GuideManager.Inst.RunStepEnd();
            }
            else
                return;
        }
        // BuyType 3 opens the buy panel as the honor shop, and any other type as the store shop.
        if (_shopData.BuyType == 3)
            _shopManager.BuyShopGoodsPanel.ShopType = ShopType.HornorShop;
        else
            _shopManager.BuyShopGoodsPanel.ShopType = ShopType.StoreShop;

        _shopManager.BuyShopGoodsPanel.OpenPanel(_shopManager, _shopData.ItemID, ContrastPanelType.SHOPTYPE, _shopData);
        _shopManager.ShowRightPanel(false);
        this.ItemClick();
    }

    /// <summary>
    /// 更新时间显示
    /// </summary>
    private void UpdateTimeLabel(MsgBase msg)
    {
        // Handles broadcast 7402. Only a result of 0 for this card's ShopID redraws it, reshows
        // the model and reports the spend: RMB for BuyType 2, otherwise gold, using the base
        // BuyPrice.
        MsgShopBuyGoods re = msg as MsgShopBuyGoods;

        if (re.Result == 0 && re.GoodsId == ShopData.ShopID)
        {
            if (uibase.weaponsoft != 8 && uibase.weaponsoft != 7)
            {
                UpdateUI(ShopData, _shopManager);
                ItemClick();
                CoinType ctype = _shopData.BuyType == 2 ? CoinType.RMB : CoinType.GOLD;
                PhonePlatformEvent.PlatformConsumeForItems(ctype, _shopData.BuyPrice, string.Empty, uibase.name, re.GoodsCount);

            }
        }
    }

    void ShowEquipState(int itemId)
    {
        // Redraws only when the broadcast item id matches this card's item.
        if (uibase.id == itemId)
        {
            UpdateUI(ShopData, _shopManager);
        }
    }

    void RefreshData(int itemId)
    {
        // The broadcast id is a server equip id, and its vXmlId is compared with this card's item
        // id.
        CSEquipData csEquip = ServerEquipData.Inst().GetCsEquipDataById(itemId);
        if (uibase != null && csEquip != null && uibase.id == csEquip.vXmlId)
        {
            UpdateUI(ShopData, _shopManager);
        }
    }

    void OnEnable()
    {
        // _bInit stops a second registration; OnDisable removes the same three listeners and
        // clears it, so enabling the card again registers them again.
        if (_bInit)
            return;
        BroadcastMsg.Instance.AddListener<MsgBase>(7402.ToString(), UpdateTimeLabel);

        BroadcastMsg.Instance.AddListener<int>(ShopMsg.ClickEquip.ToString(), ShowEquipState);

        BroadcastMsg.Instance.AddListener<int>(ShopMsg.RefreshItemData.ToString(), RefreshData);
        _bInit = true;
    }

    void OnDisable()
    {
        if (!_bInit)
            return;
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(7402.ToString(), UpdateTimeLabel);

        BroadcastMsg.Instance.ReleaseListener<int>(ShopMsg.ClickEquip.ToString(), ShowEquipState);

        BroadcastMsg.Instance.ReleaseListener<int>(ShopMsg.RefreshItemData.ToString(), RefreshData);
        _bInit = false;
    }
}
