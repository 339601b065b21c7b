/// <summary>
/// Ids read through CombatEventID.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CombatEventID
{
    FIRE_START = 21700,
    FIRE_HIT = 21701,
    FIRE_HIT_EFFECT = 21702,
}
