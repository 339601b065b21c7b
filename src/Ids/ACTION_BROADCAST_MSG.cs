/// <summary>
/// Ids and constants read through ACTION_BROADCAST_MSG.*.
/// </summary>
public enum ACTION_BROADCAST_MSG
{
    NOTIFY_FRIEND_ONLINE = 4128,
}
