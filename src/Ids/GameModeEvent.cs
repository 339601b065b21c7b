/// <summary>
/// Ids and constants read through GameModeEvent.*.
/// </summary>
public enum GameModeEvent
{
    UavGetBuffState = 33,
}
