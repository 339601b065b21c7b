/// <summary>
/// Ids read through CombatEventEnum.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CombatEventEnum
{
    GAME_CAME = 29600,
}
