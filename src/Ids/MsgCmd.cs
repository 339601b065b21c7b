/// <summary>
/// Ids read through MsgCmd.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MsgCmd
{
    ReceivePerChatMsg = 31400,
    AckSendPerChatMsg = 31401,
}
