/// <summary>
/// Ids read through EWeapoonType.*: weaponsoft values (as Combat.Enum.WponSoft: Throw 4, Armor 7, Helmet 8).
/// </summary>
public enum EWeapoonType
{
    EW_Vest = (int)Combat.Enum.WponSoft.Armor,
    EW_Helmet = (int)Combat.Enum.WponSoft.Helmet,
    EW_Grenade = (int)Combat.Enum.WponSoft.Throw,
}
