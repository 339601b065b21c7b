/// <summary>
/// Ids read through LogicServerEvt.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum LogicServerEvt
{
    RaidItemUse = 0,
    RaidReborn = 1,
}
