/// <summary>
/// Ids and constants read through CombatLogicEvent.*.
/// </summary>
public enum CombatLogicEvent
{
    ReCoil = 4,
    ReLoad = 112,
    Fire = 109,
    Fire2 = 113,
    KickLeg = 114,
}
