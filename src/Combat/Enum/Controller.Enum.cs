namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum ConfigureType
    {
        /// <summary>
        /// 空
        /// </summary>
        None = 0,
        /// <summary>
        /// 武器
        /// </summary>
        Weapon = 1,
        /// <summary>
        /// 近战
        /// </summary>
        Melee = 2,
        /// <summary>
        /// 投掷
        /// </summary>
        Throw = 3,
        /// <summary>
        /// 防具
        /// </summary>
        Armor = 4,
        /// <summary>
        /// 皮肤
        /// </summary>
        Skin = 5,
        /// <summary>
        /// 残骸
        /// </summary>
        Debris = 6,
        /// <summary>
        /// 无人机
        /// </summary>
        UAV = 7,

        /// <summary>
        /// Values 8 to 13 match the same-named members of WeaponType.
        /// </summary>
        item = 8, // 道具
        part = 9, // 配件
        Special = 10, // 特战武器
        Gift = 11, // 礼包
        portrait = 12,  // 肖像
        fightItem = 13,   //战斗道具
        uavExpItem = 14, // UAV 经验道具
        /// <summary>
        /// Value 15 is skipped, so uavPicture is 16.
        /// </summary>
        uavPicture = 16,  //uav 图鉴
        uavMakematerial = 17,//打造赠送材料
        uavReModelmaterial = 18,//改造赠送材料
        uavSkillmaterial = 19,//技能赠送材料
        uavAdvancedmaterial = 20,//进阶赠送材料
        /// <summary>
        /// This member is a cash coupon.
        /// </summary>
        cashCoupon = 21,// 代金券
    }
}
