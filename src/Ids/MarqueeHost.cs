/// <summary>
/// Ids and constants read through MarqueeHost.*.
/// </summary>
public enum MarqueeHost
{
    SHOPPING_GET_ITEM = 32300,
}
