/// <summary>
/// Ids and constants read through ItemClass.*.
/// </summary>
public enum ItemClass
{
    Head = 0,
    Clothes = 1,
    Foot = 2,
    Jewelry = 3,
    Weapon = 4,
}
