/// <summary>
/// Ids and constants read through InvaryType.*.
/// </summary>
public enum InvaryType
{
    INVARY_HONOR = 0,
    INVARY_VOUCHER = 1,
}
