/// <summary>
/// Ids and constants read through NetCommandID.*.
/// </summary>
public enum NetCommandID
{
    ChatCmd_SM_SERVICE_MAIL_SUBMIT_RESULT = 25200,
    ChatCmd_SM_SERVICE_MAIL_RETURN_INFO = 25201,
    ChatCmd_SM_SERVICE_MAIL_READ_RESULT = 25202,
    ChatCmd_SM_SERVICE_MAIL_LIST_GET_RESULT = 25203,
    CreatureCmd_SM_MAIL_ARRIVE = 7324,
    ChatCmd_SM_GETMAILREWARDDONE = 7326,
    ChatCmd_SM_GETALLMAILREWARD = 7330,
}
