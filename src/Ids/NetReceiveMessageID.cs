/// <summary>
/// Ids and constants read through NetReceiveMessageID.*.
/// </summary>
public class NetReceiveMessageID
{
    /// <summary>
    /// Ids come from two places: the run 21101 to 21104, and the separate numbers 7012 and 7444.
    /// </summary>
    public const int RECEIVE_ACTIVATION_CODE = 7012;
    public const int RECEIVER_ACTIVITY_DAILY_INFO = 21101;
    public const int GET_RECEIVER_ACTIVITY_DAILY = 21102;
    public const int RECEIVE_GVG_MATCH_CANCEL = 21103;
    public const int RECEIVE_RANAGE_RESULT = 21104;
    public const int RECEIVE_RANAGE_SERVER_LUCK_COUNT = 7444;
}
