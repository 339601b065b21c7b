/// <summary>
/// Ids and constants read through FightTeamType.*.
/// </summary>
public enum FightTeamType
{
    TeamA = 0,
    TeamB = 1,
    BothSides = 2,
}
