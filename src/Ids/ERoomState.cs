/// <summary>
/// Ids read through ERoomState.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ERoomState
{
    NONE = 0,
    PREPARE = 1,
    START = 2,
    REAL_PLAY = 3,
}
