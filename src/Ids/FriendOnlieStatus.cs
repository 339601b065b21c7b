/// <summary>
/// Ids read through FriendOnlieStatus.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum FriendOnlieStatus
{
    offline = 0,
}
