/*
 * Fills the price area for one shop or warehouse-exchange entry and sends the purchase when its
 * button is clicked. InitData must run first. It stores the ShopData, works out the price actually
 * charged into _price_buy, sets the discount, time-limit and VIP-lock visuals, and hooks up the
 * button click. SendMessgeBuy later reads that stored data and price and chooses between the
 * cash-coupon flow, the honor-shop request and the normal buy request. It then notifies
 * onCallback.
 */
using CSUI.Core;
using UnityEngine;

// <summary>
// 商店界面右边购买价格区域控件
// 兑换仓库物品价格区域控件
// </summary>
public class BuyPriceItem : MonoBehaviour
{
    public UILabel BuyTimeLbl;
    public UILabel LimitedLbl;
    public UILabel PriceLbl;
    public UILabel DiscountPrice;
    public UISprite BuyTypeIcon;
    public GameObject DiscountRoot;
    /// <summary>
    /// Kept from the last InitData call; SendMessgeBuy returns at once while it is null.
    /// </summary>
    private ShopData _shopdata;
    /// <summary>
    /// Raised after an honor or normal buy request is sent; the cash-coupon path returns before
    /// reaching it.
    /// </summary>
    public Callback onCallback;
    public UISprite btn;
    public UILabel Lbl;
    /// <summary>
    /// Price sent with a normal buy: the base price, replaced by the current or VIP price when a
    /// discount applies.
    /// </summary>
    int _price_buy = 0;

    /// <summary>
    ///  初始化界面右边数据
    /// </summary>
    /// <param name="shopData"></param>
    /// <param name="item"></param>
    public void InitData(ShopData shopData, Uibase item)
    {
        if (null != shopData)
        {
            _shopdata = shopData;
        }
        var time = UITools.ParseDataToTimes(shopData.ItemCount, item.type);
        // A permanent duration gets an NGUI colour tag prefix so it shows in a highlight colour.
        if (time.Equals(LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_PERMANENT)))
            time = "[ffb300]" + time;
        if (BuyTimeLbl != null)
            BuyTimeLbl.text = time;
        PriceLbl.text = shopData.BuyPrice.ToString();
        // Start from the base price; the discount branch below may replace it.
        _price_buy = shopData.BuyPrice;

        if (DiscountRoot != null)
            DiscountRoot.gameObject.SetActive(false);
        LimitedLbl.gameObject.SetActive(false);
        // Reset to the normal look, since an earlier call on this control may have greyed it
        // through BuyItemColor(false).
        BuyItemColor(true);

        var vipdata = ProxyVip.Instance.CurVipPData;
        // A discount shows when the current price differs from the base price, or when the item
        // has a VIP discount and the player's VIP level is above 9.
        if (_shopdata.BuyPrice != _shopdata.CurBuyPrice
            || (_shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9)
            )
        {
            DiscountRoot.gameObject.SetActive(true);
            if (_shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9 && null != vipdata)
            {
                // The VIP price is the current price scaled by the VIP data's percentage and
                // floored: a current price of 250 with a value of 80 gives 200.
                _price_buy = (int)Mathf.Floor(_shopdata.CurBuyPrice * vipdata.vipdiscount / 100);
                DiscountPrice.text = _price_buy.ToString();
            }
            else
            {
                DiscountPrice.text = _shopdata.CurBuyPrice.ToString();
                _price_buy = _shopdata.CurBuyPrice;
            }

            if (shopData.BuyType != (int)InvaryType.INVARY_HONOR)
            {
                // RemainTime is compared on the realtimeSinceStartup clock, so the day count shows
                // only while that deadline is still ahead; honor-currency items never show it.
                var _remainTime = shopData.RemainTime - Time.realtimeSinceStartup;
                if (_remainTime > 0)
                {
                    LimitedLbl.gameObject.SetActive(true);
                    LimitedLbl.text = string.Format("{0}{1}", UITools.ParseTimeToDay(shopData.RemainTime - Time.realtimeSinceStartup), LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_DAY));
                }
            }
        }

        // Items reserved for a VIP level above the player's are greyed here, and SendMessgeBuy
        // refuses them with a message.
        if (_shopdata != null && _shopdata.LimitType == (int)ShopVipLimitType.ShopVipWelfare && _shopdata.LimitParam > ProxyVip.Instance.CurVipLevel)
        {
            BuyItemColor(false);
        }

        //物品的价格类型            
        Uibase basedata = new Uibase();
        // The price currency's own item record supplies the icon sprite and atlas.
        EquipTool.GetUIBaseByID(shopData.BuyType, ref basedata);
        BuyTypeIcon.spriteName = basedata.spriteid;
        BuyTypeIcon.atlas = UITools.UpdateAtlas(basedata.spriteid);
        BuyTypeIcon.MakePixelPerfect();
        if (shopData != null)
        {
            // Hidden for the NOT_CAN_BUY_MONTHLY state, though the button block below runs later
            // and can override this.
            this.gameObject.SetActive(shopData.CanBuy == (int)ShopBuyState.NOT_CAN_BUY_MONTHLY ? false : true);
        }

        // Assigning onClick replaces any earlier handler, so repeated InitData calls do not stack
        // clicks.
        InitEvent();

        if (btn != null)
        {
            // In warehouse mode the button shows the WINHEADPORTRAIT_INUAV text in blue, and the
            // control stays visible only for POINTS_BUY_MONTHLY. Elsewhere it shows the buy text
            // in yellow and is always made visible.
            if (WarehouseUtility.conType == ContrastPanelType.WAREHOUNSETYPE)
            {
                Lbl.text = "[0c3163]" + LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_INUAV) + "[-]";
                btn.spriteName = "comm_1_btn_blue_XL";
                if (shopData != null && shopData.CanBuy != (int)ShopBuyState.POINTS_BUY_MONTHLY)
                {
                    this.gameObject.SetActive(false);
                }
            }
            else
            {

                Lbl.text = "[4d2c08]" + LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_BUY) + "[-]";
                btn.spriteName = "comm_1_btn_yellow_XL";
                this.gameObject.SetActive(true);
            }
        }
    }

    private void InitEvent()
    {
        UIEventListener.Get(btn.gameObject).onClick = (GameObject a) =>
        {
            SendMessgeBuy();
        };
    }

    protected void OnCallback()
    {
        if (null != onCallback)
        {
            onCallback();
        }
    }

    /// <summary>
    /// 内部发送购买消息
    /// </summary>
    private void SendMessgeBuy()
    {
        if (_shopdata == null)
        {
            return;
        }
        // Same VIP-level lock as InitData; it shows an error message instead of sending anything.
        if (_shopdata.LimitType == (int)ShopVipLimitType.ShopVipWelfare && _shopdata.LimitParam > ProxyVip.Instance.CurVipLevel)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINESPORTS_ESVIPERROR"));
            return;
        }

        // Voucher-priced items that CheckCashCouponIsUse accepts open the coupon window; the
        // request is sent only when that window calls back with the chosen coupon id.
        if (_shopdata.BuyType == (int)InvaryType.INVARY_VOUCHER && ServerEquipData.Inst().CheckCashCouponIsUse(_shopdata))
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winCashCoupon);
            winCashCoupon win = CSUI.Core.UIManager.GetInstance().GetGameWindowScript<winCashCoupon>(HudType.winCashCoupon);
            var vipdata = ProxyVip.Instance.CurVipPData;
            // The price is recomputed here with the same VIP rule as InitData, rather than read
            // from _price_buy.
            int pric = _shopdata.CurBuyPrice;

            if (_shopdata.vipdiscount != 0 && ProxyVip.Instance.CurVipLevel > 9 && null != vipdata)
            {
                pric = (int)Mathf.Floor(_shopdata.CurBuyPrice * vipdata.vipdiscount / 100);
            }
            win.Init(pric, cashCouponId =>
            {
                new NetSendShopBuyGoods(new ReqShopBuyGoods()
                {
                    UserId = GameProData.Inst().player.me.playerID,
                    GoodsId = _shopdata.ShopID,
                    GoodsCount = 1,
                    CashCouponId = cashCouponId,
                    Price = pric,
                });
            });
            // Returns before OnCallback, so onCallback is not raised on the coupon path.
            return;
        }
        else if (_shopdata.BuyType == (int)InvaryType.INVARY_HONOR)
        {
            // Honor-currency purchases go through a separate request that carries only the shop
            // id.
            new NetSendHonorShopBuy(new ReqHonorShopBuy()
            {
                ShopId = _shopdata.ShopID
            });
        }
        //正常购买物品
        else
        {
            // Normal purchase of one unit at the price fixed by InitData.
            new NetSendShopBuyGoods(new ReqShopBuyGoods()
            {
                UserId = GameProData.Inst().player.me.playerID,
                GoodsId = _shopdata.ShopID,
                GoodsCount = 1,
                Price = _price_buy
            });
        }
        OnCallback();
    }

    private void BuyItemColor(bool color)
    {
        // White is the normal look; black marks a purchase locked by VIP level.
        if (color)
        {
            btn.color = Color.white;
            BuyTypeIcon.color = Color.white;
            Lbl.color = Color.white;
        }
        else
        {
            btn.color = Color.black;
            BuyTypeIcon.color = Color.black;
            Lbl.color = Color.black;
        }
    }
}
