/// <summary>
/// E-sport match, state, income, reward-title and room enums, plus two plain structs that carry
/// quick-match and daily-income rows; the income row's type field takes EIncomeListType.
/// </summary>
public enum EESMatchType
{
    CM = 1,
    RT = 2,
    Special = 3
}

public enum EESState
{
    None = 0,
    MatchSuccess = 1,
    WaitForStart = 2,
    Fighting = 3,
    WaitForNext = 4,
    End = 5
}

public enum EIncomeListType
{
    Coin = 1,
    Diamond = 2
}

public enum ERewardTitleType
{
    NormalGet = 0,
    MissionComplete = 1,
    ESReward = 2
}

public enum ERoomType
{
    Normal = 0,
    ESport = 1
}

/// <summary>
/// This is a value type, so an assignment copies it, and edits to the copy do not reach the stored
/// row.
/// </summary>
public struct ESQuickMatchWinData
{
    public int matchId;
    public string matchName;
    public int leftTime;
}

public struct ESTodayIncomePlayerData
{
    public int rank;
    public int playerid;
    public string playername;
    public int headicon;
    public int country;
    public int level;
    public int vip;
    public bool vipAct;
    public EIncomeListType type;
    public int val;
}
