/// <summary>
/// Ids read through ShopVipLimitType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ShopVipLimitType
{
    ShopVipWelfare = 0,
    ShopVipDailyLimit = 1,
}
