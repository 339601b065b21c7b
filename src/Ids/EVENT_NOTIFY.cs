/// <summary>
/// Ids read through EVENT_NOTIFY.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EVENT_NOTIFY
{
    KILLERID_KILLEDID_WEAPONID = 23700,
    ATTR_PLAYERTEAM = 23701,
    ACE_UPDATE_SCORE = 23702,
}
