/// <summary>
/// Ids and constants read through ReceiveNotifyType.*.
/// </summary>
public class ReceiveNotifyType
{
    public const int MSG_NOTIFY_PLAYERHONEY = 22000;
    public const int Market = 22001;
    public const int QuestionInfo = 22002;
    public const int UavSuccess = 22003;
}
