/// <summary>
/// Ids read through MAIL_MSG.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MAIL_MSG
{
    NEW_MAIL = 31500,
}
