/// <summary>
/// Ids and constants read through EEquipType.*.
/// </summary>
public enum EEquipType
{
    Equip_Body = 0,
    Equip_Bag = 1,
    Equip_Helmet = 2,
    Equip_Wing = 3,
    Equip_Hat = 4,
}
