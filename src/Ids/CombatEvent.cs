/// <summary>
/// Ids read through CombatEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CombatEvent
{
    SKIN_PERSON_THIRD = 26500,
    REFRESH_WPON = 26501,
}
