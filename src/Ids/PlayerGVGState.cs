/// <summary>
/// Ids read through PlayerGVGState.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum PlayerGVGState
{
    Normal = 0,
    Ready = 1,
    Playing = 2,
}
