/// <summary>
/// Ids and constants read through OpCode.*.
/// </summary>
public enum OpCode
{
    MSG_GET_RAID_TC_PRICES = 34500,
    MSG_OPEN_RAID_TC = 34501,
}
