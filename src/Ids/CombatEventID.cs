/// <summary>
/// Ids and constants read through CombatEventID.*.
/// </summary>
public enum CombatEventID
{
    FIRE_START = EventEnum.EFFECT_WEAPON_MUZZLE,
    FIRE_HIT = 200,
    FIRE_HIT_EFFECT = 202,
}
