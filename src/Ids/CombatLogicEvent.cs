/// <summary>
/// Ids read through CombatLogicEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CombatLogicEvent
{
    ReCoil = 23900,
    ReLoad = 23901,
    Fire = 23902,
    Fire2 = 23903,
    KickLeg = 23904,
}
