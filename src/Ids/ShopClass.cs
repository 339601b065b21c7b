/// <summary>
/// Ids and constants read through ShopClass.*.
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
