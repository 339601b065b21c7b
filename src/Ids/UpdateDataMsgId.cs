/// <summary>
/// Ids and constants read through UpdateDataMsgId.*.
/// </summary>
public enum UpdateDataMsgId
{
    SHOP_DAILY = 23500,
    REWARDPROGRESS = 23501,
}
