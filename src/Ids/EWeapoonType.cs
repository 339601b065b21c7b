/// <summary>
/// Ids read through EWeapoonType.*: weaponsoft values (as Combat.Enum.WponSoft: Throw 4, Armor 7, Helmet 8).
/// </summary>
public enum EWeapoonType
{
    EW_Vest = 7,
    EW_Helmet = 8,
    EW_Grenade = 4,
}
