/// <summary>
/// Ids and constants read through LogcEvent.*.
/// </summary>
public enum LogcEvent
{
    ON_FIRE = 29700,
    ON_FIRE2 = 29701,
    ON_RELOAD = 29702,
    ON_SHOW = 29703,
}
