/// <summary>
/// Ids read through FightMode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum FightMode
{
    RAID = 0,
}
