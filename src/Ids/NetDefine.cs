/// <summary>
/// Ids read through NetDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum NetDefine
{
    S2C_VIP_REFRESH = 35000,
    S2C_VIP_ACTIVATION = 35001,
}
