/// <summary>
/// Ids and constants read through CombatLookEvent.*.
/// </summary>
public enum CombatLookEvent
{
    Parameter = 24000,
    Show = 24001,
}
