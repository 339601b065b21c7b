/*
 * Holds the purchase quantity for the shop or warehouse detail panel and shows the resulting cost.
 * OpenPanel resets the count to 1 and stores the item. The plus and reduce buttons change the
 * count and clamp it, then ChangeGoodsCountDisplay updates the count label and UpdateCostValue
 * updates the cost label. For daily-limited goods the unit price rises with each unit bought that
 * day, so both the cost and the upper limit depend on ProxyShopStore.dailyList.
 */
using Combat.Data;
using UnityEngine;

// <summary>
// B 区详细信息面板上控制面板
// 商店，仓库二级界面使用为同一个界面
// </summary>
public class BuyShopGoodsPanel : MonoBehaviour
{
    public UILabel CostTypeCountLabel;
    public UILabel BuyGoodsCountLabel;

    /// <summary>
    /// Read-only view of the current quantity; it can drop to 0 through the reduce buttons.
    /// </summary>
    public int CurBuyCount { get { return _curBuyCount; } }

    private ShopData _shopData;
    private Uibase _itemdata;

    /// <summary>
    /// Owned count used as a quantity cap in warehouse and exchange windows; CanUseCount sets it
    /// and OpenPanel resets it to 1.
    /// </summary>
    private int _UseNum;
    /// <summary>
    /// Step size of the double plus and double reduce buttons.
    /// </summary>
    private int _BatchMaxCount = 10;//快递增加的个数

    private int _curBuyCount = 1; // 最优购买数 
    private int CanBuyCount = 1;

    /// <summary>
    /// 打开二级界面方法
    /// </summary>
    /// <param name="shopData"></param>
    /// <param name="uibase"></param>
    /// <param name="show"></param>
    public void OpenPanel(ShopData shopData, Uibase uibase, bool show = true)
    {
        _curBuyCount = 1;
        _UseNum = 1;
        _itemdata = uibase;
        _shopData = shopData;
        UpdateData(shopData);
        gameObject.SetActive(show);
    }

    public void CanUseCount(int id)
    {
        var buyPropInfo = ServerItemData.Inst().GetPropItemData(id);
        if (buyPropInfo != null)
        {
            _UseNum = buyPropInfo.Num;
        }
        Uibase ui = new Uibase();
        EquipTool.GetUIBaseByID(id, ref ui);
        Item itemData = XmlsManager.Inst.item.getDataById(ui.id);
        if (null != itemData && ui.type == CUSTOMTYPE.BOX)
        {

            int max = 10;
            // Box items cap the usable count at 10.
            if (_UseNum >= max)
            {
                _UseNum = max;
            }
        }
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void UpdateData(ShopData shopData)
    {
        // Replaces the stored data only when one is already held; OpenPanel assigns it before
        // calling here.
        if (_shopData != null)
        {
            _shopData = shopData;
        }
        // 刷新当前需要购买某一物品的个数
        ChangeGoodsCountDisplay(_curBuyCount);
    }

    // 改变需要购买物品的交易个数  
    private void ChangeGoodsCountDisplay(int count)
    {
        BuyGoodsCountLabel.text = count.ToString();
        // 计算花费货币的多少
        UpdateCostValue(count);
    }

    /// <summary>
    ///  更改价格
    /// </summary>
    /// <param name="Count"></param>
    private void UpdateCostValue(int Count)
    {
        if (_shopData != null)
        {
            // The plain cost is quantity times base price; daily-limited goods overwrite it below.
            CostTypeCountLabel.text = (Count * _shopData.BuyPrice).ToString();

            if (_shopData.LimitType == (int)ShopVipLimitType.ShopVipDailyLimit)
            {
                ShopData dailyshopdata = null;
                if (ProxyShopStore.Instance.dailyList.ContainsKey(_shopData.ShopID))
                {
                    dailyshopdata = ProxyShopStore.Instance.dailyList[_shopData.ShopID];

                    // Unit k of the day costs BuyPrice + (k-1)*Coefficient, so the total for n
                    // units is BuyPrice*n + n(n-1)/2*Coefficient. The daily entry's LimitParam is
                    // treated as units already bought, and the cost is total(bought+Count) minus
                    // total(bought). With price 10, coefficient 2, 3 bought and Count 2, that is
                    // 70 - 36 = 34, i.e. 16 + 18.
                    int tmp1 = (int)(_shopData.BuyPrice * dailyshopdata.LimitParam + dailyshopdata.LimitParam * (dailyshopdata.LimitParam - 1) * _shopData.Coefficient * .5);
                    int tmp2 = dailyshopdata.LimitParam + Count;
                    int tmp3 = (int)(_shopData.BuyPrice * tmp2 + tmp2 * (tmp2 - 1) * _shopData.Coefficient * .5);
                    int tmp4 = tmp3 - tmp1;

                    CostTypeCountLabel.text = tmp4.ToString();
                }
                else 
                {
                    // No daily record means nothing has been bought yet, so the cost is just
                    // total(Count); the int casts drop any fraction.
                    int tmp1 = (int)(_shopData.BuyPrice * 0 + 0 * _shopData.Coefficient * .5);
                    int tmp2 = 0 + Count;
                    int tmp3 = (int)(_shopData.BuyPrice * tmp2 + tmp2 * (tmp2 - 1) * _shopData.Coefficient * .5);
                    int tmp4 = tmp3 - tmp1;

                    CostTypeCountLabel.text = tmp4.ToString();
                }
            }



        }
    }

    public void PlusPlusBtn()
    {
        int tmpCount = 0;
        tmpCount += _BatchMaxCount;

        _curBuyCount += tmpCount;

        // In warehouse and exchange windows, usable items cannot exceed the owned count held in
        // _UseNum.
        var hudType = HudManager.Instance.CurOpenHud.HudType;
        if (hudType == HudType.NewWinWarehouse
            || hudType == HudType.WinExchangeGoldPanel
            || hudType == HudType.ExchangeDPanel)
        {
            if (_itemdata.canuse == 1 && _curBuyCount >= _UseNum)
            {
                _curBuyCount = _UseNum;
            }
        }
        // Hard cap of 100 units per purchase.
        if (_curBuyCount > 100)
        {
            _curBuyCount = 100;
        }

        if (null != _shopData && _shopData.LimitType == (int)ShopVipLimitType.ShopVipDailyLimit)
        {
            ShopData dailyshopdata = null;
            if (ProxyShopStore.Instance.dailyList.ContainsKey(_shopData.ShopID))
            {
                dailyshopdata = ProxyShopStore.Instance.dailyList[_shopData.ShopID];
                // The remaining allowance is the item's daily limit minus what was bought today. A
                // limit of 5 with 3 bought leaves 2, so pressing from 1 to 11 settles at 2. This
                // check runs last and wins over the other caps.
                CanBuyCount = _shopData.LimitParam - dailyshopdata.LimitParam;
            }
            else
                CanBuyCount = _shopData.LimitParam;

            if (_curBuyCount > CanBuyCount)
                _curBuyCount = CanBuyCount;
        }
        ChangeGoodsCountDisplay(_curBuyCount);
    }
    public void ReduceReduceBtn()
    {
        // Steps down by 10 but never below 0: 15 becomes 5, 7 becomes 0.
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
    /// <summary>
    /// 递增购买数量
    /// </summary>
    public void PlusBtn()
    {
        int tmpCount = 0;
        tmpCount = 1;

        // Same clamping order as PlusPlusBtn, with a step of 1.
        _curBuyCount += tmpCount;
        var hudType = HudManager.Instance.CurOpenHud.HudType;
        if (hudType == HudType.NewWinWarehouse
            || hudType == HudType.WinExchangeGoldPanel
            || hudType == HudType.ExchangeDPanel)
        {
            if (_itemdata.canuse == 1 && _curBuyCount >= _UseNum)
            {
                _curBuyCount = _UseNum;
            }
        }

        if (_curBuyCount > 100)
        {
            _curBuyCount = 100;
        }

        if (null != _shopData && _shopData.LimitType == (int)ShopVipLimitType.ShopVipDailyLimit)
        {
            ShopData dailyshopdata = null;
            if (ProxyShopStore.Instance.dailyList.ContainsKey(_shopData.ShopID))
            {
                dailyshopdata = ProxyShopStore.Instance.dailyList[_shopData.ShopID];
                CanBuyCount = _shopData.LimitParam - dailyshopdata.LimitParam;
            }
            else
                CanBuyCount = _shopData.LimitParam;

            if (_curBuyCount > CanBuyCount)
                _curBuyCount = CanBuyCount;
        }

        ChangeGoodsCountDisplay(_curBuyCount);
    }

    public void ReduceBtn()
    {
        // Stops at 0 rather than 1, so the count can reach zero.
        if (_curBuyCount >= 1)
        {
            _curBuyCount--;
        }
        else
        {
            _curBuyCount = 0;
        }

        ChangeGoodsCountDisplay(_curBuyCount);
    }

    public void CancelBtn()
    {
        ClosePanel();
    }

    public void SetCostColor(int hasValue)
    {
    }

}
