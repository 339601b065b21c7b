namespace Combat.Enum
{
    /// <summary>
    /// LocalEvent_类事件
    /// </summary>
    public enum InternalEvent : ushort
    {

        /// 数据类

        GetWponData = 1,
        /// <summary>
        /// Data-query events run from 1 to 27, CTRL_ events from 100, CALL_ events from 130 and
        /// Trig_ events from 200.
        /// </summary>
        GetPlayerData = 2,
        GetLookData = 3,
        GetRecoilData = 4,
        GetWalkData = 5,
        GetSkinData = 6,
        GetSkillData = 7,
        GetSkinSkillData = 8,
        ClearSkillData = 9,
        GetAtkPlayer = 10,
        GetContainerPlayer = 11,
        GetSkillCustom = 12,
        ResetSkillData = 13,
        GetModelPos = 14,
        GetSkillSource = 15,
        GetPlayerTeam = 16,
        GetSkillAction = 17,
        GetMotor = 18,
        GetLookZone = 19,
        GetMoveZone = 20,
        GetPersonSkin = 21,
        GetAnimBlend = 22,
        GetChangeForm = 23,
        GetCurWeapon = 24,
        GetReticle = 25,//获得准星
        GetPlayerSkill = 26,//获得角色技能
        ResetMirror = 27,


        //CTRL_类事件
        CTRL_Reborn = 100,//复活到某个位置
        CTRL_Crouch = 101,//蹲起
        CTRL_Jump = 102,//跳跃
        CTRL_Walk = 103,//移动坐标
        CTRL_WponSelect = 104,//切换武器
        CTRL_WponPickUp = 105,//拾取武器
        CTRL_WponThrow = 106,//丢弃武器
        CTRL_WponPickUpExe = 107,//拾取武器接受
        CTRL_WponThrowExe = 108,//丢弃武器执行
        CTRL_Fire = 109,//射击
        CTRL_Show = 110,//显示武器
        CTRL_TakeIn = 111,//切换武器
        CTRL_Reload = 112,//换弹
        CTRL_Fire2 = 113,
        CTRL_KickLeg = 114,
        CTRL_ANIM_Fire = 115,//射击动画
        CTRL_ANIM_Fire2 = 116,//射击动画
        CTRL_ANIM_FireOut = 117,//射击动画
        CTRL_ANIM_Show = 118,//显示武器动画
        CTRL_ANIM_TakeIn = 119,//切换武器动画
        CTRL_ANIM_Reload = 120,//换弹动画
        CTRL_ANIM_FORM = 121,//银次播放 起身动画
        CTRL_ANIM_FireLoop1 = 122,//BUFF播放射击动画
        CTRL_EFF_FORM = 123,//银次播放 杀手特效
        CTRL_ANIM_ReloadLoop = 124,//换弹动画
        CTRL_ANIM_ReloadOut =125 ,//换弹动画

        /// <summary>
        /// This event is used on view switches. At present only opening the sniper scope uses it.
        /// </summary>
        CTRL_Other_CloseLookCamera =126 ,// 视角切换时,目前只在狙击镜开镜用到

        CTRL_Die = 127,//角色死了
        CTRL_Die_PlayEff = 128,  //死了播放Eff
        CTRL_STATE_PLAY_NEXT = 129, //播ui类动画（是否能连续播）


        /// <summary>
        /// CTRL_Fall is 139, numerically after the CALL_ group even though it is declared before
        /// it.
        /// </summary>
        CTRL_Fall = 139,// 角色死了 ,设置动作状态

        //CALL_类事件
        CALL_Anim_Init_Compelet = 130,
        /// <summary>
        /// The CALL_ values run 130 to 138, between CTRL_STATE_PLAY_NEXT at 129 and CTRL_Fall at
        /// 139.
        /// </summary>
        CALL_AnimationPlayerBegan = 131,
        CALL_AnimationPlayerCenter = 132,
        CALL_AnimationPlayerEnd = 133,
        CALL_AnimationEUpperState = 134,
        CALL_AnimationEWalkState = 135,
        CALL_AnimationHand = 136,
        CALL_StandOrCrouch = 137,

        CALL_ModelApply = 138,
        /// <summary>
        /// Trig_SkinInactive takes 140, right after CTRL_Fall, even though it is named like the
        /// Trig_ group at 200.
        /// </summary>
        Trig_SkinInactive = 140,

        // Trig相关
        /// <summary>
        /// 伤害类
        /// </summary>
        Trig_Damage = 200,
        /// <summary>
        /// 命中玩家
        /// </summary>
        Trig_HitedEnemy = 201,
        /// <summary>
        /// 命中玩家完成
        /// </summary>
        Trig_HitedWell = 202,
        /// <summary>
        /// 擦枪走火
        /// </summary>
        Trig_HitedWellPenet = 203,
        /// <summary>
        /// 死了
        /// </summary>
        Trig_God = 204,
        /// <summary>
        /// 打击声音类
        /// </summary>
        Trig_HitSound = 205,
        Trig_Inf_Wiry = 206,//刺杀能力触发
        Trig_INF_Hunter = 207,//猎人天赋的无敌时间触发
        Trig_INF_SpeedUp = 208,// 冲刺的特效播放出来
        /// <summary>
        /// This is the damage event for the drone.
        /// </summary>
        Trig_UAVDamage =209,//无人机的伤害事件
        Trig_UavHitedEnemy = 210,//无人机射击命中事件

        /// <summary>
        /// 战斗声音
        /// </summary>
        Audio_Fight = 211,
        /// <summary>
        /// 战斗声音
        /// </summary>
        Audio_Effect = 212,
        /// <summary>
        /// 角色脚步声
        /// </summary>
        Audio_PlayerFoot = 213,

        //播放特效类

        /// <summary>
        /// 枪口特效
        /// </summary>
        Effect_FirePoint = 214,
        /// <summary>
        /// 射击特效
        /// </summary>
        Play_FireEffect = 215,
        /// <summary>
        /// 特殊 闲置状态特效
        /// </summary>
        Play_IdleEffect = 216,
        /// <summary>
        /// GetCartridge is 217 and sits among the Trig_ and effect events, not with the Get data
        /// queries at 1 to 27.
        /// </summary>
        GetCartridge = 217,


    }
}
