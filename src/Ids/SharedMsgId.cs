/// <summary>
/// Ids and constants read through SharedMsgId.*.
/// </summary>
public enum SharedMsgId
{
    MSGID_USEITEMEX = 35100,
    MSGID_ES_CONVERT_REWARD = 35101,
    MSGID_DEBRIS = 35102,
}
