/// <summary>
/// Ids read through ShopClass.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ShopClass
{
    AllWpn = 0,
    Gun = 1,
    Melee = 2,
    Award = 3,
    Fashion = 4,
    BodyArmor = 5,
}
