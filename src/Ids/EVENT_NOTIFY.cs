/// <summary>
/// Ids and constants read through EVENT_NOTIFY.*.
/// </summary>
public enum EVENT_NOTIFY
{
    KILLERID_KILLEDID_WEAPONID = 23700,
    ATTR_PLAYERTEAM = 23701,
    ACE_UPDATE_SCORE = 23702,
}
