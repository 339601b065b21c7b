/// <summary>
/// Ids read through OpCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum OpCode
{
    MSG_GET_RAID_TC_PRICES = 34500,
    MSG_OPEN_RAID_TC = 34501,
}
