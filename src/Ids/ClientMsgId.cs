/// <summary>
/// Ids read through ClientMsgId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ClientMsgId
{
    NetMsgUpdateServerItem = 35200,
}
