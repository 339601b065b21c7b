// The cash-coupon window (HudType.winCashCoupon), written from its caller BuyPriceItem: Init takes the price and the buy
// callback; the window lists the coupons the player holds that this price may use, and using one sends the purchase;
// the purchase without a coupon is sent with the coupon id 0.
using System;
using UnityEngine;
using CSUI.Core;


public class winCashCoupon : UIBaseWindow
{
    /// <summary>
    /// Price of the goods, after the VIP discount, that the chosen coupon is set against.
    /// </summary>
    public int price;

    public UIGrid Grid;
    /// <summary>
    /// One coupon of the list: a "Name" label and a "UseBtn" button.
    /// </summary>
    public GameObject ItemPrefab;
    /// <summary>
    /// Closes the window: nothing is bought.
    /// </summary>
    public GameObject CloseBtn;
    /// <summary>
    /// Buys at the full price, with no coupon.
    /// </summary>
    public GameObject NoCouponBtn;

    private Action<int> _onUseCoupon;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.winCashCoupon;
        windowData.windowType = UIWindowType.PopUp;
        ItemPrefab.SetActive(false);
        UIEventListener.Get(CloseBtn).onClick = delegate(GameObject go)
        {
            UIManager.GetInstance().HideWindow(HudType.winCashCoupon);
        };
        UIEventListener.Get(NoCouponBtn).onClick = delegate(GameObject go)
        {
            OnUseCoupon(0);
        };
        base.InitWindowOnAwake();
    }

    public void Init(int vPrice, Action<int> onUseCoupon)
    {
        price = vPrice;
        _onUseCoupon = onUseCoupon;
        ShowCoupons();
    }

    /// <summary>
    /// The coupons in effect whose lowest price (triggerParam[3]) the price is above, as
    /// ServerEquipData.CheckCashCouponIsUse counts them.
    /// </summary>
    private void ShowCoupons()
    {
        for (int i = Grid.transform.childCount - 1; i >= 0; i--)
        {
            Destroy(Grid.transform.GetChild(i).gameObject);
        }
        foreach (CSEquipData coupon in ServerEquipData.Inst().GetCashCouponList())
        {
            Item itemdata = XmlsManager.Inst.item.GetItemDataById(coupon.vXmlId);
            if (price <= itemdata.triggerParam[3])
            {
                continue;
            }
            GameObject item = NGUITools.AddChild(Grid.gameObject, ItemPrefab);
            item.SetActive(true);
            item.transform.FindChild("Name").GetComponent<UILabel>().text = itemdata.name;
            int cashCouponId = coupon.ServerId;
            UIEventListener.Get(item.transform.FindChild("UseBtn").gameObject).onClick = delegate(GameObject go)
            {
                OnUseCoupon(cashCouponId);
            };
        }
        Grid.Reposition();
    }

    /// <summary>
    /// The player picked a coupon: the purchase is sent with its id and the window closes.
    /// </summary>
    public void OnUseCoupon(int cashCouponId)
    {
        if (_onUseCoupon != null)
        {
            _onUseCoupon(cashCouponId);
        }
        UIManager.GetInstance().HideWindow(HudType.winCashCoupon);
    }
}
