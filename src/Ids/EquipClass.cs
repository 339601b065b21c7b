/// <summary>
/// Ids and constants read through EquipClass.*.
/// </summary>
public enum EquipClass
{
    GUN = 0,
}
