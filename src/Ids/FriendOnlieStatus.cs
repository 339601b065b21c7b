/// <summary>
/// Ids and constants read through FriendOnlieStatus.*.
/// </summary>
public enum FriendOnlieStatus
{
    offline = 0,
}
