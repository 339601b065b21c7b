/// <summary>
/// Ids and constants read through SharedMsgId.*.
/// </summary>
public enum SharedMsgId
{
    MSGID_USEITEMEX = 7230,
    MSGID_ES_CONVERT_REWARD = 7232,
    MSGID_DEBRIS = 35102,
}
