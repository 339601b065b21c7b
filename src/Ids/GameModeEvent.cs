/// <summary>
/// Ids read through GameModeEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum GameModeEvent
{
    UavGetBuffState = 33,
}
