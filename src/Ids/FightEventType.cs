/// <summary>
/// Ids read through FightEventType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum FightEventType
{
    BossUpdateNot = 32,
}
