/// <summary>
/// Ids read through GameLayer.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum GameLayer
{
    BlockB = 21,
    BlockA = 20,
    StaticTerrian = 8,
    BlockS = 22,
}
