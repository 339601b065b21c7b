/// <summary>
/// Ids and constants read through OWN_EWEAPOONTYPE.*.
/// </summary>
public enum OWN_EWEAPOONTYPE
{
    EW_Vest = 0,
    EW_Helmet = 1,
    EW_Bag = 2,
    EW_Uav = 3,
}
