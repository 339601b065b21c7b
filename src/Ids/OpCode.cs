/// <summary>
/// Ids and constants read through OpCode.*.
/// </summary>
public enum OpCode
{
    MSG_GET_RAID_TC_PRICES = 16204,
    MSG_OPEN_RAID_TC = 16202,
}
