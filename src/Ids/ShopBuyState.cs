/// <summary>
/// Ids read through ShopBuyState.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ShopBuyState
{
    NOT_CAN_BUY_MONTHLY = 0,
    POINTS_BUY_MONTHLY = 1,
}
