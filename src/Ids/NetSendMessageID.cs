/// <summary>
/// Ids and constants read through NetSendMessageID.*.
/// </summary>
public enum NetSendMessageID
{
    SEND_MAIL_SERVICE = 7331,
    SEND_MAIL_SERVICE_LIST = 7335,
    SEND_MAIL_SERVICE_READ = 7333,
}
