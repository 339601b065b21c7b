/// <summary>
/// Ids read through ACTION_BROADCAST_MSG.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ACTION_BROADCAST_MSG
{
    NOTIFY_FRIEND_ONLINE = 31600,
}
