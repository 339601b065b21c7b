/// <summary>
/// Ids and constants read through CombatLogicEvent.*.
/// </summary>
public enum CombatLogicEvent
{
    ReCoil = 23900,
    ReLoad = 23901,
    Fire = 23902,
    Fire2 = 23903,
    KickLeg = 23904,
}
