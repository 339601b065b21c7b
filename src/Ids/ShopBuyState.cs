/// <summary>
/// Ids and constants read through ShopBuyState.*.
/// </summary>
public enum ShopBuyState
{
    NOT_CAN_BUY_MONTHLY = 0,
    POINTS_BUY_MONTHLY = 1,
}
