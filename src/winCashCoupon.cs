// The cash-coupon window (HudType.winCashCoupon), written from its caller BuyPriceItem: Init takes the price and the buy callback.
using System;
using UnityEngine;
using CSUI.Core;


public class winCashCoupon : UIBaseWindow
{
    /// <summary>
    /// Price of the goods, after the VIP discount, that the chosen coupon is set against.
    /// </summary>
    public int price;

    private Action<int> _onUseCoupon;

    public void Init(int vPrice, Action<int> onUseCoupon)
    {
        price = vPrice;
        _onUseCoupon = onUseCoupon;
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
        HideWindow();
    }
}
