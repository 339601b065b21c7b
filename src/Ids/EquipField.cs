/// <summary>
/// Ids and constants read through EquipField.*.
/// </summary>
public enum EquipField
{
    Demage = 2,
    SingleBulletCount = 9,
    BulletCount = 8,
    BulletMaxCount = 10,
}
