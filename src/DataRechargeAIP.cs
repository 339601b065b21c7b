using UnityEngine;

public class DataRechargeAIP : DataRechargeBase {
    /// <summary>
    /// This field hides the base RechargeType property. Code that holds a DataRechargeBase
    /// reference reads the enum-based value instead.
    /// </summary>
    public int RechargeType;//0:支付宝充值 2:手机充值卡 3:点卡充值
}
