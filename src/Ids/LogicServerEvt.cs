/// <summary>
/// Ids and constants read through LogicServerEvt.*.
/// </summary>
public class LogicServerEvt
{
    public const int RaidItemUse = 7230;
    public const int RaidReborn = 7234;
}
