/// <summary>
/// Ids and constants read through MsgIdDefine.*.
/// </summary>
public enum MsgIdDefine
{
    RAID_GETLIST_ACK = 34700,
    RAID_DETAIL_ACK = 16004,
    RAID_KICKING_ACK = 34702,
    RAID_TEAMINFO_ACK = 16102,
}
