/// <summary>
/// Ids and constants read through WinRecieveModifyNameEnum.*.
/// </summary>
public enum WinRecieveModifyNameEnum
{
    MASSAGE_FORMAT = 0,
    MONEY_LESS = 1,
    NAME_FORMAT = 2,
    NAME_REPEAT = 3,
}
