/// <summary>
/// Small enums used for fight state: positions, air state, bomb points, C4 state, field of view,
/// infection changes and types, map size, NPC state, pivot, map point states, sounds, watch style
/// and effect targets.
/// </summary>
public enum DoPos
{
    Local = 1,
    Head = 2
}

public enum EAirState
{
    Land = 0,
    Air = 1
}

internal enum EBombPoint
{
    None = 0,
    A = 1,
    B = 2,
    C = 3
}

public enum EC4State
{
    OnPlayer = 0,
    OnGround = 1,
    HasBury = 2
}

public enum EFOVState
{
    Normal = 0,
    Snipe = 1,
    SnipeDouble = 2,
    Aug = 3
}

public enum EInfChangeType
{
    Init = 0,
    Attacked = 1,
    BioLvUp = 2,
    Hunter = 3,
    MidwayBio = 4,
    /// <summary>
    /// The implicit value is one past MidwayBio, so LookDeath is 5.
    /// </summary>
    LookDeath
}

public enum EInfType
{
    /// <summary>
    /// HumanNormal is -1, apart from the monster bands at 1 to 4, 10, 11 to 15 and 101 to 105.
    /// </summary>
    HumanNormal = -1,
    MonLv1 = 1,
    MonLv2 = 2,
    MonLv3 = 3,
    MonLv4 = 4,
    MonKiller = 10,
    VMonLv1 = 11,
    VMonLv2 = 12,
    VMonLv3 = 13,
    VMonLv4 = 14,
    VMonLv5 = 15,
    VMatrixLv1 = 101,
    VMatrixLv2 = 102,
    VMatrixLv3 = 103,
    VMatrixLv4 = 104,
    VMatrixLv5 = 105
}

public enum EMapType
{
    Min = 0,
    Max = 1
}

public enum ENPCState
{
    Normal = 0,
    Dead = 1
}

public enum EPivot
{
    Center = 0,
    Left = 1
}

/// <summary>
/// Internal to this assembly; its values 0 to 13 are all explicit.
/// </summary>
internal enum EPlayerPointState
{
    MPlayer = 0,
    Teammate = 1,
    TeammateWithC4 = 2,
    Die = 3,
    OtherTeam = 4,
    RaidMonNormal = 5,
    RaidMonCave = 6,
    RaidMonCoreTeammate = 7,
    RaidMonCoreEnermy = 8,
    RaidMonTowerTeammate = 9,
    RaidMonTowerEnermy = 10,
    RaidMonDie = 11,
    RaidMonCaveDie = 12,
    RaidMonBoss = 13
}

public enum EPlayerSoundType
{
    Hited = 0,
    Die = 1,
    /// <summary>
    /// BeHit follows Die as 2, and Hurt is an alias of Hited with value 0.
    /// </summary>
    BeHit,
    Hurt = Hited
}

public enum EWatchStyle
{
    None = 0,
    SelfDie = 1,
    Killer = 2,
    Teammate = 3
}

public enum EffectTargetType
{
    None = 0,
    Own = 1,
    Enemy = 2,
    All = 3
}
