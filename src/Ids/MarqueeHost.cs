/// <summary>
/// Ids read through MarqueeHost.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MarqueeHost
{
    SHOPPING_GET_ITEM = 32300,
}
