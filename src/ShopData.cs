/*
 * Holds one shop offer as plain integer and string values, each exposed through a get/set property
 * with no checks. The panels in this code read these values to filter, price and label goods.
 */
using System;
using CS.Net;
using UnityEngine;
using CSUI.Core;

public class ShopData : CSDataBase
{
    int _shopID;
    int _itemID;
    int _itemCount;
    int _page;
    int _type;
    int _buyType;
    int _buyPrice;
    int _curBuyPrice;
    int _Coefficient;
    int _limitType;
    int _limitParam;
    int _identify;
    int _canBuy;
    int _HotSell;
    int _remainTime;
    string _topTitle;
    int _vipdiscount;
    /// <summary>
    /// Public in addition to the leftTime property, so it can be set either way.
    /// </summary>
    public int _leftTime;

    string _source;

    public int ShopID
    {
        get
        {
            return _shopID;
        }
        set
        {
            _shopID = value;
        }
    }

    public int ItemID
    {
        get
        {
            return _itemID;
        }
        set
        {
            _itemID = value;
        }
    }
    /// <summary>
    /// Read by the panels as a duration, with -1 (Days.ForeverDays) meaning permanent.
    /// </summary>
    public int ItemCount
    {
        get
        {
            return _itemCount;
        }
        set
        {
            _itemCount = value;
        }
    }

    /// <summary>
    /// Divided by 100 to get the ShopType page; for example, 301 gives 3.
    /// </summary>
    public int Page
    {
        get
        {
            return _page;
        }
        set
        {
            _page = value;
        }
    }
    public int Type
    {
        get
        {
            return _type;
        }
        set
        {
            _type = value;
        }
    }
    /// <summary>
    /// Currency code: 1 gold, 2 diamond, 3 honor; the honor shop lists only offers with 3, and
    /// RenewPanel also looks this value up as a display id for the icon.
    /// </summary>
    public int BuyType
    {
        get
        {
            return _buyType;
        }
        set
        {
            _buyType = value;
        }
    }
    public int BuyPrice
    {
        get
        {
            return _buyPrice;
        }
        set
        {
            _buyPrice = value;
        }
    }
    /// <summary>
    /// Price actually charged; when it differs from BuyPrice, the shop panel shows a discount.
    /// </summary>
    public int CurBuyPrice
    {
        get
        {
            return _curBuyPrice;
        }
        set
        {
            _curBuyPrice = value;
        }
    }
    public int Coefficient
    {
        get
        {
            return _Coefficient;
        }
        set
        {
            _Coefficient = value;
        }
    }
    public int LimitType
    {
        get
        {
            return _limitType;
        }
        set
        {
            _limitType = value;
        }
    }
    /// <summary>
    /// Purchase allowance for daily-limited goods; in a daily record, the same field holds the
    /// amount subtracted from that allowance.
    /// </summary>
    public int LimitParam
    {
        get
        {
            return _limitParam;
        }
        set
        {
            _limitParam = value;
        }
    }
    public int Identify
    {
        get
        {
            return _identify;
        }
        set
        {
            _identify = value;
        }
    }
    /// <summary>
    /// Compared against the AllowBuy codes 0, 1 and 2.
    /// </summary>
    public int CanBuy
    {
        get
        {
            return _canBuy;
        }
        set
        {
            _canBuy = value;
        }
    }
    public int HotSell
    {
        get
        {
            return _HotSell;
        }
        set
        {
            _HotSell = value;
        }
    }
    public int RemainTime
    {
        get
        {
            return _remainTime;
        }
        set
        {
            _remainTime = value;
        }
    }

    public string TopTitle
    {
        get
        {
            return _topTitle;
        }
        set
        {
            _topTitle = value;
        }
    }

    public int vipdiscount
    {
        get
        {
            return _vipdiscount;
        }
        set
        {
            _vipdiscount = value;
        }
    }

    public int leftTime
    {
        get { return _leftTime; }
        set { _leftTime = value; }
    }

    public string source
    {
        get { return _source; }
        set { _source = value; }
    }

}
