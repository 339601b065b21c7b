namespace Combat.Enum
{
    /// <summary>
    /// right is 0 and left is 1 by position.
    /// </summary>
    public enum FirePoint
    {
        right,
        left,
    }

    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum WponSoft
    {
        None = 0,
        /// <summary>
        /// 主武器
        /// </summary>
        Main = 1,
        /// <summary>
        /// 副武器
        /// </summary>
        Secondary = 2,
        /// <summary>
        /// 近战
        /// </summary>
        Melee = 3,
        /// <summary>
        /// 投掷
        /// </summary>
        Throw = 4,
        /// <summary>
        /// 残骸
        /// </summary>
        Debris = 6,
        /// <summary>
        /// 防具
        /// </summary>
        Armor = 7,
        /// <summary>
        /// 头盔
        /// </summary>
        Helmet = 8,

        /// <summary>
        /// C4 类型
        /// </summary>
        C4 = 9,
        /// <summary>
        /// 无人机
        /// </summary>
        UAV = 12,
        /// <summary>
        /// Values skip 5, 10, 11 and 14, so they are not contiguous indices.
        /// </summary>
        FightItem = 13,   //战斗道具
        Monster = 15,
        /// <summary> 
        /// 人物 //提供给场景小地图展示用
        /// </summary>
        Person = 16,
        /// <summary> 
        /// 箱子 //提供给场景小地图展示用
        /// </summary>
        Box = 20,
        Gun,
        Bomb,
        Body,
    }
}
