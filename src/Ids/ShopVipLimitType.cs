/// <summary>
/// Ids and constants read through ShopVipLimitType.*.
/// </summary>
public enum ShopVipLimitType
{
    ShopVipWelfare = 0,
    ShopVipDailyLimit = 1,
}
