/// <summary>
/// Ids read through FIGHT_EVENT.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum FIGHT_EVENT
{
    WAITINGROUNDSTART_FINISH = 28,
    INIT_PLAYERORMONSTER_END = 29,
}
