/// <summary>
/// Ids and constants read through CSOUPLEWEAPON.*.
/// </summary>
public enum CSOUPLEWEAPON
{
    Grenade = 0,
    Vest = 1,
    Helmet = 2,
}
