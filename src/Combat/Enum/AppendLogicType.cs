namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum AppendLogicType
    {
        None = 0,
        OpenMirror = 1, // 开镜
        Animation = 2,  // 动画
        ChangeAtk = 3,  // 改变攻击动画
        /// <summary>
        /// 特殊武器攻击部分逻辑
        /// </summary>
        SpecialAtk = 4,
        /// <summary>
        /// 狙击枪降攻击枪逻辑
        /// </summary>
        UnAimAwp = 5,
        /// <summary>
        /// 修改动画播放的方式
        /// </summary>
        AnimationMode = 6,
        /// <summary>
        /// 二连狙
        /// </summary>
        SniperCombo = 7,
        /// <summary>
        /// 瞬射振幅
        /// </summary>
        FlashFire = 8,
        /// <summary>
        /// 导弹
        /// </summary>
        Missile = 9,
        /// <summary>
        /// 蓄力技能
        /// </summary>
        StoragePower = 10,
        /// <summary>
        /// 电击枪
        /// </summary>
        Stungun = 11,
        /// <summary>
        /// 弓箭飞剑
        /// </summary>
        BowvsAtk = 12,
    }
}
