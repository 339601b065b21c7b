//# 玩家信息管理类
public class PlayerDataManager
{
    public BasePlayerInfo me;
    /// <summary>
    /// A snapshot taken before the level-up, read by LevelUp_New to show the old rank.
    /// </summary>
    public BasePlayerInfo PreData; //#保存升级之前的数据 用于升级表现


    /// <summary>
    /// Starts at -1 until it is set.
    /// </summary>
    public int hasRole = -1;    //是否存在角色，默认存在

    public PlayerDataManager()
    {
        me = new BasePlayerInfo(); //# 玩家自己的信息
        PreData = new BasePlayerInfo(); //# 用于进行 升级后 动画  的数据暂存
    }
}
