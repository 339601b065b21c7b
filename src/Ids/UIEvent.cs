/// <summary>
/// Holder of the UIEvent.UIEventArgs.UIArgs ids.
/// </summary>
public class UIEvent
{
    public class UIEventArgs
    {
        public enum UIArgs
        {
            UISendBattleMessage = 37200,
        }
    }
}
/// <summary>
/// Ids and constants read through UiEvent.*.
/// </summary>
public enum UiEvent
{
    PlayerReconnect = 24200,
    TEAM_CLEARUP = 24201,
    ShowFightVersusInfo = 24202,
    FIGHTING_RESULTS = 24203,
}
