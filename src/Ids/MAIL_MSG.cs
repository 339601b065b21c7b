/// <summary>
/// Ids and constants read through MAIL_MSG.*.
/// </summary>
public enum MAIL_MSG
{
    NEW_MAIL = 31500,
}
