/// <summary>
/// Ids and constants read through MsgCmd.*.
/// </summary>
public enum MsgCmd
{
    ReceivePerChatMsg = 31400,
    AckSendPerChatMsg = 31401,
}
