/// <summary>
/// Ids and constants read through CombatEventEnum.*.
/// </summary>
public enum CombatEventEnum
{
    GAME_CAME = 29600,
}
