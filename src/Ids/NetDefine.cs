/// <summary>
/// Ids and constants read through NetDefine.*.
/// </summary>
public enum NetDefine
{
    S2C_VIP_REFRESH = 7036,
    S2C_VIP_ACTIVATION = 7040,
}
