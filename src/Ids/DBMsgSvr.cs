/// <summary>
/// Ids read through DBMsgSvr.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum DBMsgSvr
{
    s2c_CreateRole = 32000,
}
