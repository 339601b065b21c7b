/// <summary>
/// Ids and constants read through FightEventType.*.
/// </summary>
public enum FightEventType
{
    BossUpdateNot = 32,
}
