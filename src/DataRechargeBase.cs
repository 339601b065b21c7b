/*
 * Base record for a recharge option. The recharge kind is stored as an enum and read back as an
 * int.
 */
using UnityEngine;
using System;


public class DataRechargeBase {
    public int id;
    public int CntExchange;
    public int PriceExchange;
    public string urlImage;
    private EnumRechargeType _rechargeType;
    public DataRechargeBase()
    {

    }

    public void setRechargeType(EnumRechargeType type)
    {
        _rechargeType = type;
    }

    public int RechargeType
    {
        get
        {
            // Gives the enum's integer value, or the enum's zero value if setRechargeType was
            // never called.
            return Convert.ToInt32(_rechargeType);
        }
    }
}
