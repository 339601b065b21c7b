/// <summary>
/// Ids read through OWN_EWEAPOONTYPE.*: weaponsoft values (as Combat.Enum.WponSoft: Armor 7, Helmet 8, UAV 12; the bag 10, a free code).
/// </summary>
public enum OWN_EWEAPOONTYPE
{
    EW_Vest = (int)Combat.Enum.WponSoft.Armor,
    EW_Helmet = (int)Combat.Enum.WponSoft.Helmet,
    EW_Bag = 10,
    EW_Uav = (int)Combat.Enum.WponSoft.UAV,
}
