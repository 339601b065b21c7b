/// <summary>
/// Ids read through UpdateDataMsgId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum UpdateDataMsgId
{
    SHOP_DAILY = 23500,
    REWARDPROGRESS = 23501,
}
