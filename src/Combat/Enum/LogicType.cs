namespace Combat.Enum
{

    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum LogicType : ushort
    {
        /// <summary>
        /// 单枪
        /// </summary>
        SubmachineGun = 1,
        /// <summary>
        /// 投掷物
        /// </summary>
        Throw = 2,
        /// <summary>
        /// C4
        /// </summary>
        C4 = 3,
        /// <summary>
        /// 匕首
        /// </summary>
        Knife = 4,
        /// <summary>
        /// 狙击枪
        /// </summary>
        Snipe = 5,
        /// <summary>
        /// 霰弹枪
        /// </summary>
        Shotgun = 6,
        /// <summary>
        /// 手枪
        /// </summary>
        Pistol = 7,
        /// <summary>
        /// 步枪
        /// </summary>
        Rifle = 8,
        /// <summary>
        /// 机枪
        /// </summary>
        MachineGun = 9,
        /// <summary>
        /// 镜子
        /// </summary>
        MirrorGun = 10,
        /// <summary>
        /// 超级狙击
        /// </summary>
        SuperSniper = 11,
        /// <summary>
        /// 二连狙
        /// </summary>
        SniperCombo = 12,
        /// <summary>
        /// 导弹
        /// </summary>
        MissileGun = 13,        //导弹发射器
        /// <summary>
        /// 榴弹
        /// </summary>
        GrenadeGun = 14,        //榴弹
        /// <summary>
        /// 双屏镜子
        /// </summary>
        SniperMirror = 15,

        /// <summary>
        /// 近战秘武（老版）
        /// </summary>
        MeleeDeformation = 16,

        /// <summary>
        /// 蓄力专属
        /// </summary>
        MeleeStoragePower = 17,
        /// <summary>
        /// 龙之怒
        /// </summary>
        DragonGun = 18,     //龙：怒焰喷射器
        /// <summary>
        /// 精灵冲锋枪
        /// </summary>
        SunchaSubmachineGun = 19, //精灵冲锋枪
        /// <summary>
        /// 双管霰弹枪
        /// </summary>
        ShotgunDouble = 20,     //双管霰弹枪
        /// <summary>
        /// 蓄力长刀
        /// </summary>
        MeleeStoragePowerLoop = 21,//蓄力长刀
        /// <summary>
        /// 加特林
        /// </summary>
        GatlingMachineGun = 22,   //加特林
        /// <summary>
        /// 弹弓
        /// </summary>
        SlingShot = 23,     //弹弓
        BowAndArrow,
        SickLayer,

    }
}
