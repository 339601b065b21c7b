/// <summary>
/// Ids and constants read through CombatLookEvent.*.
/// </summary>
public enum CombatLookEvent
{
    Parameter = 3,
    Show = (int)Combat.Enum.InternalEvent.CTRL_Show,
}
