/// <summary>
/// Ids and constants read through StandEvent.*.
/// </summary>
public class StandEvent
{
    public const int ReFormStandPos = 31200;
}
