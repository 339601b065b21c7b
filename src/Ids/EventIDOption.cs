/// <summary>
/// Ids and constants read through EventIDOption.*.
/// </summary>
public class EventIDOption
{
    public const int UI_CREDITS_ADD = 36000;
    public const int UI_SCORE = 36001;
    public const int UI_COM = 36002;
    public const int BUY_REBONR_INIT_UI = 36003;
    public const int MISSION_COPY_PLAYER_REDUCTION = 36004;
    public const int UI_PATH_SCORE = 36005;
    public const int UI_CLEAN_FIGHT_UI = 36006;
}
