/// <summary>
/// Ids read through WeaponCombatType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum WeaponCombatType
{
    PHASER_Semi = 0,
    BowSingle = 1,
}
