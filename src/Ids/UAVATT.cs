/// <summary>
/// Ids and constants read through UAVATT.*.
/// </summary>
public enum UAVATT
{
    HURTPVE = 0,
    HP = 1,
    RANGE = 2,
    MAXCLIP = 3,
    HPPLUSPVE = 4,
    HURTPLUSPVE = 5,
    PVPDAMAGE = 0,
    PVPWEIGHT = 1,
    PVPFSPEED = 2,
    PVPHP = 3,
}
