/// <summary>
/// Ids read through OWN_EWEAPOONTYPE.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum OWN_EWEAPOONTYPE
{
    EW_Vest = 0,
    EW_Helmet = 1,
    EW_Bag = 2,
    EW_Uav = 3,
}
