/// <summary>
/// Ids and constants read through BroadcastEvent.*.
/// </summary>
public enum BroadcastEvent
{
    SHOW_C4 = (int)UIFightEvent.OTHER_FIGHT_C4,
}
