/// <summary>
/// Ids read through EquipField.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EquipField
{
    Demage = 0,
    SingleBulletCount = 1,
    BulletCount = 2,
    BulletMaxCount = 3,
}
