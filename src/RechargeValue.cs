using UnityEngine;

/// <summary>
/// 记录充值界面中的一些状态值
/// </summary>
public class RechargeValue
{
    public RechargeValue()
    {
    }
}
