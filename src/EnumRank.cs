/// <summary>
/// Rank match, mode, score and list kinds; the match types use explicit, sparse codes, and the last
/// member of both the match enum and the list enum gets an implicit value.
/// </summary>
public enum E_RANKMATCHTYPE
{
    MODEALL = 0,
    GRID_MODETR = 601,
    GRID_MODETRB = 602,
    MODETR = 201,
    MODEGUIDEATH = 405,
    MODETRB = 102,
    MODEINF = 103,
    MODEWL = 206,
    MODESN = 204,
    MODESA = 203,
    MODEGR = 202,
    MODEPIS = 205,
    MODESINGLE = 211,
    MODESPORTS = 222,
    MODEUAV = 217,
    MODESTRONGHOLD = 213,
    MODEEXPLOSION = 105,
    MODESHOOTING = 207,
    MODEDOUBLETAP = 208,
    MODETEA = 901,
    MODEPER = 902,
    GUILD_GVG = 1000,
    GUILD_ACTIVE = 1001,
    GUILD_KILL = 1002,
    GUILD_RIFLEMAN = 1003,
    GUILD_GVG_INTERNATION = 1004,
    /// <summary>
    /// The implicit value is one past GUILD_GVG_INTERNATION, so MEDIUM_MATCH is 1005.
    /// </summary>
    MEDIUM_MATCH
}

public enum E_RANKMODETYPE
{
    NONE = 0,
    GRID = 1,
    SPORTS = 2,
    CHALLENGE = 3,
    SPECIAL = 4,
    TURNBASED = 5,
    GUILD = 6
}

public enum E_RANKSCORETYPE
{
    DEFAULT = 0,
    SCORE = 1,
    /// <summary>
    /// KILL and KDRATIO are listed out of order, but their explicit values keep KDRATIO at 2 and
    /// KILL at 3.
    /// </summary>
    KILL = 3,
    KDRATIO = 2,
    HEADSHOT = 4,
    ONEROUNDKILL = 5,
    TOTALKILL = 6,
    SEASON = 7,
    PRE_SEASON = 8,
    FIRSTTWOSEASON = 9,
    GUILD = 10,
    GUILD_INTERNATION = 11,
    MONTH_CONSUME = 12,
    WEEK_CONSUME = 13,
    SUPERWEAPON = 14
}

public enum E_RANKTYPE
{
    DAYS = 0,
    SPORTS = 1,
    GRID = 2,
    GUILD = 3,
    CONSUME = 4,
    /// <summary>
    /// Follows CONSUME at 4, so INDIVIDUAL is 5.
    /// </summary>
    INDIVIDUAL
}
