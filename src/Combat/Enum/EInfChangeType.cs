namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum EInfChangeType
    {
        /// <summary>
        /// 用来初始化特效状态
        /// </summary>
        Init = 0,

        /// <summary>
        /// 被进攻
        /// </summary>
        Attacked = 1,
        //变成生化危机了
        BioLvUp,
        //猎人
        Hunter,
        //生化危机途中被救
        MidwayBio
    }
}
