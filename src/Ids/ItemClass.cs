/// <summary>
/// Ids read through ItemClass.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ItemClass
{
    Head = 0,
    Clothes = 1,
    Foot = 2,
    Jewelry = 3,
    Weapon = 4,
}
