/// <summary>
/// Ids and constants read through FightEventCode.*.
/// </summary>
public enum FightEventCode
{
    Exchagne_GunModeNext = 20,
}
