/// <summary>
/// Ids and constants read through InvaryType.*.
/// </summary>
public enum InvaryType
{
    INVARY_HONOR = 3,
    INVARY_VOUCHER = 2,
}
