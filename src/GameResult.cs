/// <summary>
/// Five results numbered implicitly, from Gaming at 0 through Quit at 4.
/// </summary>
public enum GameResult
{
    Gaming,
    TeamA_Win,
    TeamB_Win,
    Continue,
    Quit
}
