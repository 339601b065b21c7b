/// <summary>
/// Ids read through ReceiveNotifyType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class ReceiveNotifyType
{
    public const int MSG_NOTIFY_PLAYERHONEY = 22000;
    public const int Market = 22001;
    public const int QuestionInfo = 22002;
    public const int UavSuccess = 22003;
}
