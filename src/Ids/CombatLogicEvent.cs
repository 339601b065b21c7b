/// <summary>
/// Ids and constants read through CombatLogicEvent.*.
/// </summary>
public enum CombatLogicEvent
{
    ReCoil = 4,
    ReLoad = (int)Combat.Enum.InternalEvent.CTRL_Reload,
    Fire = (int)Combat.Enum.InternalEvent.CTRL_Fire,
    Fire2 = (int)Combat.Enum.InternalEvent.CTRL_Fire2,
    KickLeg = (int)Combat.Enum.InternalEvent.CTRL_KickLeg,
}
