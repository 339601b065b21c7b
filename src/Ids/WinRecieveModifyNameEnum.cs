/// <summary>
/// Ids read through WinRecieveModifyNameEnum.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum WinRecieveModifyNameEnum
{
    MASSAGE_FORMAT = 0,
    MONEY_LESS = 1,
    NAME_FORMAT = 2,
    NAME_REPEAT = 3,
}
