/*
 * Drives the quantity selector of an item details panel in one of two modes, chosen by
 * WarehouseUtility.conType. In the shop it shows the currency icon, the total and discounted cost,
 * and sends a purchase request. In the warehouse it lets the player use or combine owned items.
 * InitData must run first: it stores the shop row and item, resets the count to 1 and binds the
 * six button handlers. Every increase goes through Pluslogic, which clamps _curBuyCount to the
 * current allowance before redrawing, while the decrease buttons redraw directly.
 */
using System;
using CSUI.Core;
using UnityEngine;



public class UICountPart : MonoBehaviour{

    public UIInput BuyGoodsCountLabel;
    public UILabel CostTypeCountLabel;
    public UISprite buyType;
    public UIButton plusplutsBtn;
    public UIButton plusBtn;
    public UIButton reduceReduceBtn;
    public UIButton reduceBtn;
    public UISprite buyBtn;
    public UISprite useBtn;
    public Callback onCallback;
    /// <summary>
    /// Step used by the double plus and double minus buttons.
    /// </summary>
    int _BatchMaxCount = 10;
    int _curBuyCount = 1;
    /// <summary>
    /// Upper bound for _curBuyCount; Pluslogic resets it to 100 on each call and then narrows it to
    /// the daily remainder or the owned amount.
    /// </summary>
    private int CanBuyCount = 100;
    public UILabel btnDes;
    public GameObject DiscountRoot;
    public UILabel DiscountPrice;

    public GameObject countRoot;
    ShopData _shopData;
    Uibase _itemdata;
    int _UseNum;

    void Start()
    {
        // Only for Vietnamese is the buy button caption swapped to the generic confirm text, found
        // through the button's child named des.
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            var label = buyBtn.transform.FindChild("des").GetComponent<UILabel>();
            if (label != null)
            {
                label.text = LanguageManager.GetText(LanguageKey.DIALOGBOX_CONTENT_OK);
            }
        }
    }

    void OnEnable()
    {
        // The handler is registered while the component is enabled and released in OnDisable with
        // the same key string, so daily-data broadcasts only reach an enabled count part.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7420).ToString(), UpdateUIequipTips);
    }
    void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7420).ToString(), UpdateUIequipTips);
    }

    public void InitData(Uibase uibase, ShopData data = null)
    {
        _itemdata = uibase;
        // When not assigned in the inspector, DiscountRoot and DiscountPrice are looked up under
        // the buy button's curbuy child, and later calls reuse them.
        if (DiscountRoot == null)
        {
            DiscountRoot = this.buyBtn.gameObject.transform.FindChild("curbuy").gameObject;
            DiscountPrice = DiscountRoot.GetComponentInChildren<UILabel>();
        }
        if (WarehouseUtility.conType == ContrastPanelType.SHOPTYPE)
        {
            _shopData = data;
            Uibase actype = new Uibase();
            // The currency icon comes from the item entry whose id is the shop row's BuyType.
            EquipTool.GetUIBaseByID(_shopData.BuyType, ref actype);
            buyType.spriteName = actype.spriteid;
            buyType.atlas = UITools.UpdateAtlas(actype.spriteid);
            buyType.MakePixelPerfect();
            buyBtn.gameObject.SetActive(true);
            useBtn.gameObject.SetActive(false);
            // The discount block is shown only when the current price differs from the base price;
            // UpdateCostValue may override this for daily-limit rows.
            if (data.CurBuyPrice != data.BuyPrice)
            {
                DiscountRoot.gameObject.SetActive(true);
            }
            else
            {
                DiscountRoot.gameObject.SetActive(false);
            }
            // btnDes is resolved and captioned only on the first call; once it is set, this branch
            // does not rewrite the caption.
            if (btnDes == null)
            {
                btnDes = buyBtn.transform.FindChild("des").GetComponent<UILabel>();
                if (btnDes != null)
                {
                    btnDes.text = LanguageManager.GetText("NEWWINWAREHOUSE_BUY");
                }
            }
        }
        else if (WarehouseUtility.conType == ContrastPanelType.WAREHOUNSETYPE)
        {
            var item = XmlsManager.Inst.item.getDataById(uibase.id);
            if (item != null)
            {
                // Items whose table entry is not usable hide this whole part, and the quantity
                // controls appear only for batch-usable items; with no table entry, both keep
                // their current state.
                this.gameObject.SetActive(item.canuse == 1 ? true : false);
                if (countRoot != null)
                {
                    countRoot.SetActive(item.batchuse == 1 ? true : false);
                }
            }
            buyBtn.gameObject.SetActive(false);
            useBtn.gameObject.SetActive(item != null && item.classType != 21 ? true : false);
            //设置按钮文本
            if (btnDes != null)
            {
                // Debris items get the combine caption; everything else shows the use caption when
                // usable and falls back to the buy caption.
                if (uibase.type == CUSTOMTYPE.DEBRIS)
                {
                    btnDes.text = LanguageManager.GetText("WINUAV_BTN_UAVSKILLMATERIAL"); //合成
                }
                else
                {
                    btnDes.text = item != null && item.canuse == 1 ? LanguageManager.GetText("NEWWINSHOP_LABEL_USEITEM") : LanguageManager.GetText("NEWWINWAREHOUSE_BUY");
                }
            }
           
        }
        // Each InitData starts the selector at 1, so switching items never carries over a previous
        // quantity.
        _curBuyCount = 1;
        _UseNum = 1;
        ChangeGoodsCountDisplay(_curBuyCount);
        InitEvent();
    }

    /// <summary>
    /// Handlers are assigned with = rather than +=, so repeated InitData calls replace the previous
    /// closures instead of stacking them.
    /// </summary>
    void InitEvent()
    {
        UIEventListener.Get(plusplutsBtn.gameObject).onClick = (GameObject a) => { PlusPlusBtn(); };
        UIEventListener.Get(plusBtn.gameObject).onClick = (GameObject a) => { PlusBtn(); };
        UIEventListener.Get(reduceReduceBtn.gameObject).onClick = (GameObject a) => { ReduceReduceBtn(); };
        UIEventListener.Get(reduceBtn.gameObject).onClick = (GameObject a) => { ReduceBtn(); };
        UIEventListener.Get(buyBtn.gameObject).onClick = (GameObject a) => { SendMessgeBuy(); };
        UIEventListener.Get(useBtn.gameObject).onClick = (GameObject a) => { SendMessgeUse(); };
    }

    /// <summary>
    /// Only shop mode has a cost to recalculate; the warehouse just shows the number.
    /// </summary>
    void ChangeGoodsCountDisplay(int count)
    {
        this.BuyGoodsCountLabel.text = count.ToString();
        if (WarehouseUtility.conType == ContrastPanelType.SHOPTYPE)
        {
            UpdateCostValue(count);
        }
    }

    /// <summary>
    /// First fills the plain total (Count × BuyPrice) and the VIP-adjusted total based on
    /// CurBuyPrice; for daily-limit rows, both labels are then overwritten with a tiered sum. For
    /// example, Count 2 with BuyPrice 50 shows 100.
    /// </summary>
    void UpdateCostValue(int Count)
    {
        if (_shopData != null)
        {
            this.CostTypeCountLabel.text = (Count * _shopData.BuyPrice).ToString();
            if (DiscountRoot != null)
            {
                if (DiscountPrice == null)
                {
                    DiscountPrice = DiscountRoot.GetComponentInChildren<UILabel>();
                }
            }
            int Cprice = this.VipPrice(_shopData.CurBuyPrice);
            if (DiscountPrice != null)
            {
                DiscountPrice.text = (Count * Cprice).ToString();
            }
            if (_shopData.LimitType == 4)//异形每日购买
            {
                ShopData haveShop = null;
                if (ProxyShopStore.Instance.dailyList.ContainsKey(_shopData.ShopID))
                {
                    haveShop = ProxyShopStore.Instance.dailyList[_shopData.ShopID];
                }
                // The daily list entry's LimitParam is read as the number already bought today;
                // with no entry, counting starts at zero.
                int haveBuyCount = haveShop == null ? 0 : haveShop.LimitParam;
                int price = 0;
                // Each unit's price grows with its position in today's sequence: through the fifth
                // unit by Coefficient/4 per step, and after that by an extra 3/4 Coefficient per
                // step past five. With 3 already bought, Count 3, BuyPrice 100 and Coefficient 40,
                // units 4, 5 and 6 cost 130, 140 and 100+50+30=180, for a total of 450. Integer
                // division truncates each term.
                for (int i = 0; i < Count; i++)
                {
                    int index = haveBuyCount + i + 1;
                    if (index <= 5)
                    {
                        price += _shopData.BuyPrice + (index - 1) * _shopData.Coefficient / 4;
                    }
                    else
                    {
                        price += _shopData.BuyPrice + (index - 1) * _shopData.Coefficient / 4 + (index - 5) * _shopData.Coefficient * 3 / 4;
                    }
                }
                this.CostTypeCountLabel.text = price.ToString();
                if (DiscountPrice != null)
                {
                    int cont = VipPrice(price);
                    // The discount block is shown only when the VIP rate actually lowers the
                    // tiered total.
                    DiscountRoot.gameObject.SetActive(cont != price ? true : false);
                    DiscountPrice.text = cont.ToString();
                }
            }

        }
    }

    /// <summary>
    /// Returns the price unchanged unless the row has a nonzero vipdiscount, the VIP level exceeds
    /// 9 and VIP data exists; then it applies that level's percentage and rounds down, so 450 at 80
    /// becomes 360.
    /// </summary>
    int VipPrice(int price)
    {
        Vipprivilege vip = ProxyVip.Instance.CurVipPData;
        if ((_shopData.BuyPrice != price) || ((_shopData.vipdiscount != 0) && ProxyVip.Instance.CurVipLevel > 9))
        {
            if (_shopData.vipdiscount != 0 && (ProxyVip.Instance.CurVipLevel > 9) && vip != null)
            {
                price = (int)Mathf.Floor(price * vip.vipdiscount / 100);
            }
            else
            {
                price = price;
            }
        }
        return price;
    }

    void PlusBtn()
    {
        int dexcount = 0;
        dexcount = 1;
        _curBuyCount += dexcount;
        Pluslogic();
    }

    /// <summary>
    /// Called from the input field. An empty field is ignored, values above 100 are cut to 100, and
    /// zero or negative entries leave _curBuyCount as it was.
    /// </summary>
    public void InputCallback()
    {
        string str = BuyGoodsCountLabel.value.Trim();
        if (str == String.Empty)
        {
            return;
        }
        int count = int.Parse(str);
        if (count > 100)
        {
            _curBuyCount = 100;
            Pluslogic();
        }
        else
        {
            if (count > 0)
            {
                _curBuyCount = count;
                Pluslogic();
            }
        }
    }

    /// <summary>
    /// The allowance is recomputed on every call because daily purchases and owned quantities
    /// change between clicks. Example: a daily-limit row with LimitParam 10 and 7 bought today
    /// allows 3, so a request for 5 becomes 3 and the max-count notice is queued.
    /// </summary>
    void Pluslogic()
    {
        CanBuyCount = 100;
        if (_shopData != null && _shopData.LimitType == 4)
        {
            ShopData daily = null;
            if (ProxyShopStore.Instance.dailyList.ContainsKey(_shopData.ShopID))
            {
                daily = ProxyShopStore.Instance.dailyList[_shopData.ShopID];
                CanBuyCount = _shopData.LimitParam - daily.LimitParam;
            }
            else
            {
                CanBuyCount = _shopData.LimitParam;
            }
        }
        // In the warehouse, the allowance is the owned stack size, which replaces any earlier
        // value; an item missing from the server data keeps the earlier limit.
        if (WarehouseUtility.conType == ContrastPanelType.WAREHOUNSETYPE)
        {
            CsItemData item = ServerItemData.Inst().GetPropItemData(_itemdata.id);
            if (item != null)
            {
                CanBuyCount = item.Num;
            }
        }
        if (_curBuyCount > CanBuyCount)
        {
            _curBuyCount = CanBuyCount;
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.NEWWINSHOP_BUY_COUNT_MAX));
        }
        ChangeGoodsCountDisplay(_curBuyCount);
    }

    /// <summary>
    /// Adds the batch step, caps the count at 100, then lets Pluslogic apply any tighter cap; for
    /// example, 95 becomes 100 and then the owned amount if that is lower.
    /// </summary>
    void PlusPlusBtn()
    {
        int dexcount = 0;
        dexcount = _BatchMaxCount;
        _curBuyCount += dexcount;
        if (_curBuyCount > 100)
        {
            _curBuyCount = 100;
        }
        Pluslogic();
    }

    /// <summary>
    /// The decrease buttons bypass Pluslogic and floor at 0 rather than 1: with the batch step of
    /// 10, a count of 7 drops to 0 and 23 drops to 13.
    /// </summary>
    void ReduceReduceBtn()
    {
        if (_curBuyCount >= _BatchMaxCount)
        {
            _curBuyCount -= _BatchMaxCount;
        }
        else
        {
            _curBuyCount = 0;
        }
        ChangeGoodsCountDisplay(_curBuyCount);
    }

    void ReduceBtn()
    {
        if (_curBuyCount >= 1)
        {
            _curBuyCount -= 1;
        }
        else
        {
            _curBuyCount = 0;
        }
        ChangeGoodsCountDisplay(_curBuyCount);
    }

    /// <summary>
    /// Acts only in shop mode when shop data is set. BuyType 3 rows go through the honor shop
    /// request, which carries just the shop id, while other rows send the player id, goods id and
    /// selected count.
    /// </summary>
    void SendMessgeBuy()
    {
        if (WarehouseUtility.conType == ContrastPanelType.SHOPTYPE) //购买
        {
            if (_shopData == null)
            {
                return;
            }
            if (_shopData.BuyType == 3)
            {
                new NetSendHonorShopBuy(new ReqHonorShopBuy { ShopId = _shopData.ShopID });
            }
            else
            {
                new NetSendShopBuyGoods(new ReqShopBuyGoods { UserId = GameProData.Inst().player.me.playerID, GoodsId = _shopData.ShopID, GoodsCount = _curBuyCount });
            }
        }
    }

    /// <summary>
    /// Boxes whose table entry has a nonzero reqnum first show a confirmation whose number is count
    /// × durable (2 boxes of durable 5 show 10), and the actual use waits for SendMsgUseBox.
    /// Subclass 7 items hand their id to GameProData and open the conversion window. The rest are
    /// used immediately and the owner is notified.
    /// </summary>
    void SendMessgeUse()
    {
        if (WarehouseUtility.conType == ContrastPanelType.WAREHOUNSETYPE) //使用和合成
        {
            if (_itemdata.type == CUSTOMTYPE.ITEM || _itemdata.type == CUSTOMTYPE.GIFT || _itemdata.type == CUSTOMTYPE.DEBRIS ||
                (_itemdata.type == CUSTOMTYPE.ITEM && _itemdata.subclass == 7) || _itemdata.type == CUSTOMTYPE.BOX)
            {
                GameProData.Inst().lastSyntheticId = _itemdata.id;
                Item item = XmlsManager.Inst.item.getDataById(_itemdata.id);
                if (_itemdata.type == CUSTOMTYPE.BOX && item.reqnum != 0)
                {
                    int num = _curBuyCount * item.durable;
                    TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { string.Format(LanguageManager.GetText("NEWWINSHOP_TIP_OPENCHEST"), num) },
                        SendMsgUseBox, null); //提示是否使用
                    return;
                }
                if (_itemdata.type == CUSTOMTYPE.ITEM && _itemdata.subclass == 7)  //涂装探头
                {
                    GameProData.Inst().itemIdToUse = _itemdata.id;
                    UIManager.GetInstance().ShowWindow(HudType.WinESConvertItem);
                }
                else
                {
                    ProxyShopStore.Instance.UserItem(_itemdata, _curBuyCount, 0, 0);
                    OnCallback();
                }
            }
        }
    }

    void UpdateUIequipTips(MsgBase msg)
    {
        // Only MsgShopDailyData messages matter: the shown count resets to 1 and the owner is
        // notified, which in UIDetailsPanelBase hides the panel.
        MsgShopDailyData dailyData = msg as MsgShopDailyData;
        if (dailyData != null)
        {
            ChangeGoodsCountDisplay(1);
            OnCallback();
        }
    }

    protected void OnCallback()
    {
        if (onCallback != null)
        {
            onCallback();
        }
    }

    /// <summary>
    /// Confirm callback from the box dialog. It uses _curBuyCount as it stands when the dialog is
    /// confirmed and, unlike the direct use path, does not invoke onCallback.
    /// </summary>
    void SendMsgUseBox(object param)
    {
        ProxyShopStore.Instance.UserItem(_itemdata, _curBuyCount, 0, 0);
    }
}
