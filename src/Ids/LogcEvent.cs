/// <summary>
/// Ids read through LogcEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum LogcEvent
{
    ON_FIRE = 29700,
    ON_FIRE2 = 29701,
    ON_RELOAD = 29702,
    ON_SHOW = 29703,
}
