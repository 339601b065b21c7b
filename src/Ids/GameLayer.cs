/// <summary>
/// Ids and constants read through GameLayer.*.
/// </summary>
public enum GameLayer
{
    BlockB = 21,
    BlockA = 20,
    StaticTerrian = 8,
    BlockS = 22,
}
