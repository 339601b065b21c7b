/// <summary>
/// Ids read through CSOUPLEWEAPON.*: weaponsoft values (as Combat.Enum.WponSoft: Throw 4, Armor 7, Helmet 8).
/// </summary>
public enum CSOUPLEWEAPON
{
    Grenade = (int)Combat.Enum.WponSoft.Throw,
    Vest = (int)Combat.Enum.WponSoft.Armor,
    Helmet = (int)Combat.Enum.WponSoft.Helmet,
}
