/// <summary>
/// Ids read through BroadcastEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum BroadcastEvent
{
    SHOW_C4 = 33900,
}
