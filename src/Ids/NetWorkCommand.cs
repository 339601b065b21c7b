/// <summary>
/// Ids read through NetWorkCommand.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum NetWorkCommand
{
    NET_MSG_RECEIVE_NONE = 32200,
}
