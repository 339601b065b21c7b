/// <summary>
/// Ids and constants read through UIMsg.*.
/// </summary>
public class UIMsg
{
    public const int CLOSE_MAIN = 24300;
    public const int REFRESH_BATTLE_DATA = 24301;
    public const int REFRESH_TIME_LIMIT = 24302;
    public const int PLAY_SPAWN_CURSOR_EFFECT = 24303;
    public const int BATTLE_NEED_LOAD_MAP = 24304;
}
