/// <summary>
/// Ids read through FightEventCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum FightEventCode
{
    Exchagne_GunModeNext = 20,
}
