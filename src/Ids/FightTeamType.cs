/// <summary>
/// Ids read through FightTeamType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum FightTeamType
{
    TeamA = 0,
    TeamB = 1,
    BothSides = 2,
}
