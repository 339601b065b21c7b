/// <summary>
/// None is -1; after GvGMode at 5 come NormalMode at 6 and RankMode at 7.
/// </summary>
public enum FightMatchMode
{
    None = -1,
    BattleMode = 0,
    GroupMode = 1,
    PersonMode = 2,
    QualifyingMode = 3,
    TeamQualifyingMode = 4,
    GvGMode = 5,
    NormalMode,
    RankMode
}
