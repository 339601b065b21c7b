/// <summary>
/// Ids and constants read through EventMessage.*.
/// </summary>
public class EventMessage
{
    /// <summary>
    /// Every id here is its own number in the run 33300 to 33310. MSG_UI_MyScoreAdd comes last at
    /// 33310 rather than next to the other score ids.
    /// </summary>
    public const int MSG_MODE_EXIT = 33300;
    public const int MSG_UI_MyScoreMinus = 33301;
    public const int MSG_UI_MyScore = 33302;
    public const int MSG_UI_TmScore = 33303;
    public const int MSG_UI_NextRebornScore = 33304;
    public const int UPDATE_FIGHT_TEAM_PLAYER = 33305;
    public const int UPDATE_FIGHT_PROGRESS = 33306;
    public const int UPDATE_FIGHT_ROUND_TIME = 33307;
    public const int SWITCH_UI_MODEL = 33308;
    public const int ACE_FLAG = 33309;
    public const int MSG_UI_MyScoreAdd = 33310;
}
