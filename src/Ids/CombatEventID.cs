/// <summary>
/// Ids and constants read through CombatEventID.*.
/// </summary>
public enum CombatEventID
{
    FIRE_START = 21700,
    FIRE_HIT = 21701,
    FIRE_HIT_EFFECT = 21702,
}
