namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum WponType
    {
        /// <summary>
        /// Values are explicit from 0 to 19 with no gaps. These numbers differ from LogicType's
        /// numbering for similar weapons, for example RifleGun is 1 here but Rifle is 8 in
        /// LogicType.
        /// </summary>
        None = 0,
        /// <summary>
        /// 步枪
        /// </summary>
        RifleGun = 1,
        /// <summary>
        /// 狙击枪
        /// </summary>
        SnipeGun = 2,
        /// <summary>
        /// 机枪
        /// </summary>
        MachineGun = 3,
        /// <summary>
        /// 手枪
        /// </summary>
        PistolGun = 4,
        /// <summary>
        /// 近战
        /// </summary>
        Melee = 5,
        /// <summary>
        /// 冲锋枪
        /// </summary>
        SubmachineGun = 6,
        /// <summary>
        /// 霰弹枪
        /// </summary>
        ShotGun = 7,
        /// <summary>
        /// 雷
        /// </summary>
        Grenade = 8,
        /// <summary>
        /// 防具
        /// </summary>
        Armor = 9,
        /// <summary>
        /// C4
        /// </summary>
        C4 = 10,
        /// <summary>
        /// 竞技场新增技能
        /// </summary>
        SuperGum = 11,
        /// <summary>
        /// 闪光弹
        /// </summary>
        Flashbomb = 12,
        /// <summary>
        /// 烟雾弹
        /// </summary>
        Smokebomb = 13,
        /// <summary>
        /// 大炮
        /// </summary>
        GrenadeGun = 14,
        /// <summary>
        /// uav
        /// </summary>
        Uav = 15,
        /// <summary>
        /// 加特林
        /// </summary>
        Gatling = 16,
        /// <summary>
        /// 精灵冲锋枪
        /// </summary>
        Suncha = 17,
        /// <summary>
        /// 弓箭
        /// </summary>
        Bowvs = 18,
        /// <summary>
        /// 藤蔓粘手
        /// </summary>
        Glovevs = 19,
        Guided,
        Throw


    }
}
