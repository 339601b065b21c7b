/// <summary>
/// Ids read through SharedMsgId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum SharedMsgId
{
    MSGID_USEITEMEX = 35100,
    MSGID_ES_CONVERT_REWARD = 35101,
    MSGID_DEBRIS = 35102,
}
