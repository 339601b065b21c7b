/// <summary>
/// 昨日游戏信息
/// </summary>
public class PlayerGameInfo : DataBase
{
    /// <summary>
    /// 获得金钱
    /// </summary>
    public int Gold = 0;
    /// <summary>
    /// 爆头数
    /// </summary>
    public int HeadShotTimes = 0;
    /// <summary>
    /// 杀敌数
    /// </summary>
    public int KillTimes = 0;
    /// <summary>
    /// 死亡
    /// </summary>
    public int DieTimes = 0;
    /// <summary>
    /// 胜利
    /// </summary>
    public int WinTimes = 0;
    /// <summary>
    /// 对战次数
    /// </summary>
    public int TotalTimes = 0;
    /// <summary>
    /// 逃离
    /// </summary>
    public int EscapeTimes = 0;

    /// <summary>
    /// Every count, and RankLevel, stays 0 until it is filled in.
    /// </summary>
    public int RankLevel = 0;
}
