/// <summary>
/// Ids and constants read through DBMsgSvr.*.
/// </summary>
public enum DBMsgSvr
{
    s2c_CreateRole = 7104,
}
