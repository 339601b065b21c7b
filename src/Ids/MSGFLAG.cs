/// <summary>
/// Ids and constants read through MSGFLAG.*.
/// </summary>
public enum MSGFLAG
{
    MSG_SEARCH_FRIEND_REQ = 4124,
    MSG_FOLLOW_FRIEND_REQ = 4126,
}
