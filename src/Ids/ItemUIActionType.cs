/// <summary>
/// Holder of the ItemUIActionType id types.
/// </summary>
public class ItemUIActionType
{
    /// <summary>
    /// Ids and constants read through OpenPageType.*.
    /// </summary>
    public enum OpenPageType
    {
        DAILY_SHOP = 0,
        STORE_SHOP = 1,
        AWAKEN_SHOP = 2,
        PM_SHOP = 3,
        CONSUME_SHOP = 4,
        DISCONSUME_SHOP = 5,
        EXCHANGE_SHOP = 6,
        VIP_SHOP = 7,
        BATTLE_SHOP = 8,
        PVPSCORRSHOP = 9,
    }
}
