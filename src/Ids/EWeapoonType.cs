/// <summary>
/// Ids and constants read through EWeapoonType.*.
/// </summary>
public enum EWeapoonType
{
    EW_Vest = 0,
    EW_Helmet = 1,
    EW_Grenade = 2,
}
