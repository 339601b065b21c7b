/// <summary>
/// Ids and constants read through FightMode.*.
/// </summary>
public enum FightMode
{
    RAID = 0,
}
