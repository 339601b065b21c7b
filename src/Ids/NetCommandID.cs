/// <summary>
/// Ids and constants read through NetCommandID.*.
/// </summary>
public enum NetCommandID
{
    ChatCmd_SM_SERVICE_MAIL_SUBMIT_RESULT = 7332,
    ChatCmd_SM_SERVICE_MAIL_RETURN_INFO = 7338,
    ChatCmd_SM_SERVICE_MAIL_READ_RESULT = 7334,
    ChatCmd_SM_SERVICE_MAIL_LIST_GET_RESULT = 7336,
    CreatureCmd_SM_MAIL_ARRIVE = 7324,
    ChatCmd_SM_GETMAILREWARDDONE = 7326,
    ChatCmd_SM_GETALLMAILREWARD = 7330,
}
