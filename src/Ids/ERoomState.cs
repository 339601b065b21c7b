/// <summary>
/// Ids and constants read through ERoomState.*.
/// </summary>
public enum ERoomState
{
    NONE = 0,
    PREPARE = 1,
    START = 2,
    REAL_PLAY = 3,
}
