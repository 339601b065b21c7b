/// <summary>
/// Ids read through InvaryType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum InvaryType
{
    INVARY_HONOR = 0,
    INVARY_VOUCHER = 1,
}
