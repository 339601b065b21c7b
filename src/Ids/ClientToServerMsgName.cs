/// <summary>
/// Ids and constants read through ClientToServerMsgName.*.
/// </summary>
public enum ClientToServerMsgName
{
    NetSendGetOtherPlayerDataForJudgeId = 7668,
}
