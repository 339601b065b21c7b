/// <summary>
/// Ids read through EWeapoonType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EWeapoonType
{
    EW_Vest = 0,
    EW_Helmet = 1,
    EW_Grenade = 2,
}
