/// <summary>
/// Ids and constants read through EquipType.*.
/// </summary>
public enum EquipType
{
    SKILLINFTHUN = 0,
    SKILLINFTHUN2 = 1,
    SKILLINFTHUNMT = 2,
}
