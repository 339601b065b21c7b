/// <summary>
/// Ids and constants read through CombatEvent.*.
/// </summary>
public enum CombatEvent
{
    SKIN_PERSON_THIRD = 21,
    REFRESH_WPON = 26501,
}
