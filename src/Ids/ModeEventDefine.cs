/// <summary>
/// Ids and constants read through ModeEventDefine.*.
/// </summary>
public class ModeEventDefine
{
    public const int SwithCamera = (int)UIFightEvent.REFRESH_ObserverPerspectiveBy;
    public const int RefreshBottomStatePanel = EventDefineing.SelfReborn;
    public const int GameOverShowWinorLost = EventDefineing.OpenResultWindowFromServer;
    public const int PLAYER_SKIN = 22903;
}
