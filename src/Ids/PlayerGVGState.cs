/// <summary>
/// Ids and constants read through PlayerGVGState.*.
/// </summary>
public enum PlayerGVGState
{
    Normal = 0,
    Ready = 1,
    Playing = 2,
}
