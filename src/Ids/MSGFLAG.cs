/// <summary>
/// Ids read through MSGFLAG.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MSGFLAG
{
    MSG_SEARCH_FRIEND_REQ = 34300,
    MSG_FOLLOW_FRIEND_REQ = 34301,
}
