/// <summary>
/// Ids and constants read through ClientMsgId.*.
/// </summary>
public enum ClientMsgId
{
    NetMsgUpdateServerItem = 35200,
}
