/// <summary>
/// Ids and constants read through FIGHT_EVENT.*.
/// </summary>
public enum FIGHT_EVENT
{
    WAITINGROUNDSTART_FINISH = 28,
    INIT_PLAYERORMONSTER_END = 29,
}
