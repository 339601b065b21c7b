/// <summary>
/// Ids and constants read through EquipField.*.
/// </summary>
public enum EquipField
{
    Demage = 0,
    SingleBulletCount = 1,
    BulletCount = 2,
    BulletMaxCount = 3,
}
