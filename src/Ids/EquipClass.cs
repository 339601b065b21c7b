/// <summary>
/// Ids read through EquipClass.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EquipClass
{
    GUN = 0,
}
