/// <summary>
/// Ids read through ClientToServerMsgName.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ClientToServerMsgName
{
    NetSendGetOtherPlayerDataForJudgeId = 33500,
}
