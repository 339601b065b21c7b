using UnityEngine;
using System;

namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum ItemType
    {
        //普通类
        //减低伤害-身体
        BodyDef = 1,
        //减低伤害-头部
        HeadDef = 2,
        //减低伤害-炸弹
        BombDef = 3,
        //背包
        HpBag = 4,
        //稳定器
        InfAddHurt = 5,
        //准星
        InfAddDef = 6,
        //免疫自己的伤害
        ImmuneOwnGrenade = 7,
        //烟雾弹降低透明度
        SmokeAlpha = 8,
        //头部伤害加成
        HeadHurt = 101,
        //战斗中恢复HP
        HpBagOnce = 201,
        //金币加成
        MoneyGold = 202,
        //经验加成
        MoneyExp = 203,
        //PVE杀敌伤害加成
        PVEHurt = 301,
        //合成材料类型
        SuitGold = 401,
        //经验
        SuitExp = 402,
        /// <summary>
        /// MaxClipNum is 403 and continues the 400 range.
        /// </summary>
        MaxClipNum = 403,
        /// <summary>
        /// UAV and player bonuses start at 1001. Values 1006 to 1009 and 1013 are unused.
        /// </summary>
        UavMaxHpPer = 1001,        // 最大血量
        UavDamage = 1002,       // 增加UAV伤害
        UavRange = 1003,        // 增加UAV范围
        UavSpeedFast = 1004,    // 无人机加速
        UavSpeedSlow = 1005,    // 无人机减速
        PlayerMaxHp = 1010,     // 初始HP增加
        PlayerMaxHpPer = 1011,  // 增长自己的HP
        PlayerDamage = 1012,    // 增加自己的伤害
        PlayerSpeedFastPer = 1014,  // 提升自己的移动速度
        PlayerSpeedSlowPer = 1015,  // 减少自己的移动速度
        /// <summary>
        /// FireSpeedPer is 1031, directly before the bullet group.
        /// </summary>
        FireSpeedPer = 1031,

        BulletRifle = 1032,     // 步枪子弹增加
        BulletMachineGun = 1033, // 机枪子弹增加
        BulletPistol = 1034,     // 手枪子弹增加
        BulletSniper = 1035,    // 狙击枪子弹增加
        BulletThrow = 1036,     // 投掷物子弹增加
        DamageRifle = 1037,     // 突击提高伤害倍数
        DamageMachineGun = 1038, // 机枪提高伤害倍数
        DamagePistol = 1039,    // 手枪提高伤害倍数
        DamageSniper = 1040,    // 狙击提高伤害倍数
        DamageHead = 1041,  // 爆头
        SkillCd = 1050,  // 技能CD减少时间
        /// <summary>
        /// The MaxBullet group (1071 to 1078) is declared before the BulletClip group (1061 to
        /// 1068), so declaration order does not match numeric order.
        /// </summary>
        MaxBulletRifle = 1071,     // 步枪最大弹药增加
        MaxBulletSniper = 1072,     // 狙击枪最大弹药增加
        MaxBulletMG = 1073,   // 机枪最大弹药增加
        MaxBulletPistol = 1074,     // 手枪最大弹药增加
        MaxBulletSMG = 1075,     // 冲锋枪最大弹药增加
        MaxBulletShotGun = 1076,    // 霰弹枪最大弹药增加
        MaxBulletGrenade = 1077,  // 投掷物最大增加
        MaxBulletAllGuns = 1078,  // 所有枪最大弹药增加
        /// <summary>
        /// The BulletClip group covers 1061 to 1068 and is numerically below the MaxBullet entries
        /// above it.
        /// </summary>
        BulletClipRifle = 1061,    // 突击枪最大弹夹数量
        BulletClipSniper = 1062,    // 狙击枪最大弹夹数量
        BulletClipMG = 1063,    // 机枪最大弹夹数量
        BulletClipPistol = 1064,    // 弹枪最大弹夹数量
        BulletClipSMG = 1065,   // 冲锋枪最大弹夹数量
        BulletClipShotGun = 1066,   // 霰弹枪弹夹数量
        BulletClipGrenade = 1067,   // 高爆手雷弹夹数量
        BulletClipAll = 1068,//所有武器最大弹夹数量
        /// <summary>
        /// BulletClipSelf is 1079, next after MaxBulletAllGuns at 1078.
        /// </summary>
        BulletClipSelf = 1079, //提升《法宝》弹夹数量
        /// <summary>
        /// DamageAllGun is 1080. The 1037 to 1041 entries above are per-weapon damage multipliers.
        /// </summary>
        DamageAllGun = 1080,
        ShootDamage,
    }
}
