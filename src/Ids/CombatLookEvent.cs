/// <summary>
/// Ids read through CombatLookEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CombatLookEvent
{
    Parameter = 24000,
    Show = 24001,
}
