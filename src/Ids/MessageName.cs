/// <summary>
/// Ids and constants read through MessageName.*.
/// </summary>
public enum MessageName
{
    GetActivityDailyMsg = NetReceiveMessageID.GET_RECEIVER_ACTIVITY_DAILY,
}
