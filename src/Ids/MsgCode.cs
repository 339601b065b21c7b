/// <summary>
/// Ids and constants read through MsgCode.*.
/// </summary>
public class MsgCode
{
    public const int RAID_TEAM_INFO = 16102;
    public const int MSG_ES_GETSERVERTIME = 14006;
    public const int MSG_ES_RANK = 14040;
    public const int MSG_MODE_UPDATE_DATA_CHANGE = 25703;
    public const int MSG_ES_BUYSCORE = 25704;
}
