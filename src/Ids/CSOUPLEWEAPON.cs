/// <summary>
/// Ids read through CSOUPLEWEAPON.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CSOUPLEWEAPON
{
    Grenade = 0,
    Vest = 1,
    Helmet = 2,
}
