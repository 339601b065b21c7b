/// <summary>
/// Ids and constants read through MsgCode.*.
/// </summary>
public enum MsgCode
{
    RAID_TEAM_INFO = 16102,
    MSG_ES_GETSERVERTIME = 25701,
    MSG_ES_RANK = 25702,
    MSG_MODE_UPDATE_DATA_CHANGE = 25703,
    MSG_ES_BUYSCORE = 25704,
}
