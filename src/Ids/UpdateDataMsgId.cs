/// <summary>
/// Ids and constants read through UpdateDataMsgId.*.
/// </summary>
public enum UpdateDataMsgId
{
    SHOP_DAILY = 7420,
    REWARDPROGRESS = 7762,
}
