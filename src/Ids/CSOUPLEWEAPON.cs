/// <summary>
/// Ids read through CSOUPLEWEAPON.*: weaponsoft values (as Combat.Enum.WponSoft: Throw 4, Armor 7, Helmet 8).
/// </summary>
public enum CSOUPLEWEAPON
{
    Grenade = 4,
    Vest = 7,
    Helmet = 8,
}
