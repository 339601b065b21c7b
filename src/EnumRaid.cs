/// <summary>
/// Raid difficulty, grade, monster grade, step, type and time-state enums; all but ETimeStateToRaid
/// start at 1, and ERaidGrade rises from C to SS.
/// </summary>
public enum EDiffRaid
{
    Normal = 1,
    Hard = 2,
    Hell = 3,
    Nightmare = 4
}

public enum ERaidGrade
{
    C = 1,
    B = 2,
    A = 3,
    S = 4,
    SS = 5
}

public enum ERaidMonGrade
{
    Boss = 1,
    Normal = 2,
    EngTowerHP = 3,
    EngTowerATK = 4,
    Core = 5,
    Building = 6,
    SummerTower = 7,
    SummerCave = 8,
    Elite = 9
}

public enum ERaidTri3Step
{
    Normal = 1,
    Boss = 2
}

public enum ERaidType
{
    Single = 1,
    Multi = 2
}

public enum ETimeStateToRaid
{
    NoStart = 0,
    Acting = 1,
    Ended = 2
}
