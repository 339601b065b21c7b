/// <summary>
/// Ids read through NetSendMessageID.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum NetSendMessageID
{
    SEND_MAIL_SERVICE = 7331,
    SEND_MAIL_SERVICE_LIST = 7335,
    SEND_MAIL_SERVICE_READ = 7333,
}
