/// <summary>
/// Ids and constants read through EventKeyS.*.
/// </summary>
public class EventKeyS
{
    /// <summary>
    /// The plain numbers here are 29100 to 29107 in order. VIEWER_CHANGE, DTDS_ALARM and the UI_TRB
    /// and WPON entries take their numbers from UIFightEvent, EventID and EventBroadcast, so each
    /// carries the same id as the name it is taken from.
    /// </summary>
    public const int SHOW_TWO_CAMP_HP = 29100;
    public const int SELF_HPCHANGE = 29101;
    public const int INIT_FRIENDSHIP_PLAYER = 29102;
    public const int VIEWER_CHANGE = (int)UIFightEvent.REFRESH_ObserverPerspectiveBy;
    public const int Action_PlayerFirstJoin = 29104;
    public const int DTDS_ALARM = EventID.TRB_C4_CountDown;
    public const int PVPCommontData = 29106;
    public const int PVP_END = 29107;
    public const int UI_TRB_C4INSTALL_AREA = EventID.TRB_C4_OnArea;
    public const int WPON_CHANGE_HAND = (int)EventBroadcast.TransitionWeapon;
    public const int UI_TRB_C4_COUNTDOWN = EventID.TRBC4PROMPT;
    public const int UI_TRB_C4_FINISH = EventID.TRBC4PROMPTOFF;
    public const int UI_TRB_C4_PROGRESS = EventID.TRB_C4Progress;
}
