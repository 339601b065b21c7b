/// <summary>
/// Ids read through EquipType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EquipType
{
    SKILLINFTHUN = 0,
    SKILLINFTHUN2 = 1,
    SKILLINFTHUNMT = 2,
}
