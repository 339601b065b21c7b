/// <summary>
/// Ids read through UAVATT.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum UAVATT
{
    HURTPVE = 0,
    HP = 1,
    RANGE = 2,
    MAXCLIP = 3,
    HPPLUSPVE = 4,
    HURTPLUSPVE = 5,
    PVPDAMAGE = 6,
    PVPWEIGHT = 7,
    PVPFSPEED = 8,
    PVPHP = 9,
}
