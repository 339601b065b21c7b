/// <summary>
/// Ids and constants read through WeaponCombatType.*.
/// </summary>
public enum WeaponCombatType
{
    PHASER_Semi = 0,
    BowSingle = 1,
}
