/// <summary>
/// Ids and constants read through LogicServerEvt.*.
/// </summary>
public enum LogicServerEvt
{
    RaidItemUse = 0,
    RaidReborn = 1,
}
