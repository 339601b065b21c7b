/// <summary>
/// Ids and constants read through MsgIdDefine.*.
/// </summary>
public enum MsgIdDefine
{
    RAID_GETLIST_ACK = 16002,
    RAID_DETAIL_ACK = 16004,
    RAID_KICKING_ACK = 16110,
    RAID_TEAMINFO_ACK = 16102,
}
