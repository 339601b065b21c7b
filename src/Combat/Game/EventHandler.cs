/*
 * Defines byte-sized combat codes. ModeEvent names mode-level game events. PhotonNetR and
 * PhotonNetS hold two sets of network codes whose Receive_ and Send_ members mirror each other by
 * number. SpellType lists skill kinds. Many ModeEvent members are aliases that reuse an earlier
 * member's value. Later runs restart from an explicit anchor plus an offset, so a whole block
 * moves when an earlier implicit member is added or removed. C# accepts duplicate enum values, so
 * two names can end up sharing a code with no error.
 */
using Combat.UAV;
using UnityEngine;
namespace Combat.Game
{
    /// <summary>
    /// Values run implicitly from 0 up to TIMEMASTER at 49. The largest value, UavShootHit, is 111,
    /// well inside the byte range.
    /// </summary>
    public enum ModeEvent : byte
    {
        None = 0,
        OnPlayerMove = 1,
        OnPlayerDie = 2,
        /// <summary>
        /// From here each member takes the previous value plus one, so OnRaidMonDie is 3 and
        /// GOD_TIME lands on 14. Inserting a member anywhere before TIMEMASTER shifts every later
        /// implicit value.
        /// </summary>
        OnRaidMonDie,
        OnPlayerReborn,
        OnPlayerRebornCustom,
        OnPlayerFirstReborn,
        OnRefreshWponPackge,
        OnPlayerLeaveRoom,
        /// <summary>
        /// arg SceneType
        /// </summary>
        OPEN_LOADINGPROGRESS,
        /// <summary>
        /// arg out float input x, out float input z
        /// </summary>
        GetMoveDirection,
        /// <summary>
        /// args out DropMgr
        /// </summary>
        GetDropMgr,
        /// <summary>
        /// arg out Transform 复活锚点
        /// </summary>
        GetMoveAnchor,
        /// <summary>
        /// 触发怪物技能   arg1 int skillType 技能类型   arg2 Vector3 position 投射位置
        /// </summary>
        TriggerSpell,
        GOD_TIME,
        GOD_TIME_End,
        /// <summary>
        /// 士兵主动复活升级,arg1 dead本身的伤亡状态
        /// </summary>
        BuyPlayerReborn,
        /// <summary>
        /// 第三次复活成功后
        /// </summary>
        BigHeadThirdRevive,
        /// <summary>
        /// C4激活
        /// </summary>
        C4IsInActionArea,
        /// <summary>
        //C4打断
        /// </summary>
        InterruptC4,
        /// <summary>
        //C4激活动作完成，可以显示操作类UI
        /// </summary>
        C4Action,
        /// <summary>
        /// 开始加载C4,拆弹战斗UI添加
        /// </summary>
        C4_START,
        /// <summary>
        /// 打断C4加载,拆弹战斗UI删除
        /// </summary>
        C4_INTERRUPT,
        /// <summary>
        /// C4加载结束，操作栏UI删除
        /// </summary>
        C4_FINISH,
        /// <summary>
        /// 烟雾弹加入战斗界面
        /// </summary>
        SMOKE_ADD,
        /// <summary>
        /// 战斗音效
        /// </summary>
        FightPlaySound,
        /// <summary>
        /// 回合战斗结束,统计界面
        /// </summary>
        ROUND_END,
        /// <summary>
        /// 不同AI受到的伤害值，支持伤害飘字
        /// </summary>
        AI_DAMAGE,
        /// <summary>
        /// AI广播伤害
        /// </summary>
        AI_SENDDAMAGE,
        /// <summary>
        /// AI广播丢抢
        /// </summary>
        AI_ThrowGun,
        AI_UAVSENDDAMAGE,
        OnUavBuffTrigger,
        /// <summary>
        /// 角色选好武器后，所进行的事件，当前为拆炸弹换武器
        /// </summary>
        OnPlayerSelectWponComplete,
        /// <summary>
        /// 战术板伤害可破坏性建筑 INfWAY_EVENT=24， CP_ACTION_ATTACK_BUILDING=31 , channelAttackActions 
        /// </summary>
        DoDamage_DestroyableBuilding,
        StopInstallBomb,
        ModeDamageCallBack,
        SkinMgrDoDamageByPlayer,
        REMOVE_VIEWER,
        ClearBufferState,
        UAVChange,
        RemoveXSQuanAndCD,
        EvenPlayerNodeStateFunc,
        CombatSelectWpon,
        ThrowReset,
        OpenMirror,
        SnipeValue,
        START_C4,
        BREAK_C4,
        FINISH_C4,
        TIMEMASTER,
        /// <summary>
        /// An alias takes the named member's value, here 15. A member placed after it with no
        /// initializer would become 16 and collide with BuyPlayerReborn. So the next run restarts
        /// from an anchor: HandleCSHit is TIMEMASTER + 2 = 51, which leaves 50 unused.
        /// </summary>
        FirstPlayerGodTimeFinish = GOD_TIME_End,
        HandleCSHit = TIMEMASTER + 2,
        HandleCSDamageBuilding,
        HandleAI_DropGun,
        /// <summary>
        /// This refers forward to ON_PLAYER_DIE_BY_OWNER, which C# allows; it resolves to
        /// BigHeadModeInit + 3 = 104.
        /// </summary>
        OnPlayerDieByOwnerID = ON_PLAYER_DIE_BY_OWNER,
        FirstPlayerGodTimeStart = GOD_TIME,
        /// <summary>
        /// HandleAI_DropGun is 53, so this is 56 and 54 and 55 stay unused. The run then continues
        /// through BUY_REBORN at 65.
        /// </summary>
        ON_ROUND_OVER = HandleAI_DropGun + 3,
        ON_BOT_DID_DAMAGE,
        CAMERA_READY,
        BIG_HEAD_THIRD_REVIVE,
        ThrowWpon,
        SetFPSDisplay,
        SendBulletToBot,
        UseSpell,
        RoundEnd,
        BUY_REBORN,
        GodTimeFinish = GOD_TIME_End,
        ShowRaidEndUI = BUY_REBORN + 2,
        GodTimeStart = GOD_TIME,
        SmokeEffectCreated = ShowRaidEndUI + 2,
        IsInActionArea,
        SelfFixingBomb,
        InterruptFixingBomb,
        MU_ROUND_END,
        CancelSelectWpon,
        PlayAudio,
        ON_TALUOSI_GETONE,
        ON_BKO_REFRESH_BK_UI,
        ON_BKO_HERO_OUT_TARGET_POINT,
        ON_BKO_INIT_UI,
        ON_BKO_START_CD_OUTPOINT,
        ON_BKO_REFRESH_RANK,
        START_PLAYERGOD = GOD_TIME,
        WHO_UR_DADDY = GOD_TIME_End,
        /// <summary>
        /// ON_BKO_REFRESH_RANK is 81, giving C4Start 84, C4Interrupt 85 and C4Finish 86. These are
        /// separate values from C4_START, C4_INTERRUPT and C4_FINISH at 21 to 23.
        /// </summary>
        C4Start = ON_BKO_REFRESH_RANK + 3,
        C4Interrupt,
        C4Finish,
        PlayerDieByOwnerID = ON_PLAYER_DIE_BY_OWNER,
        PlayerDMGByRaycast = C4Finish + 2,
        SetLiveCamera,
        /// <summary>
        /// Forward alias of ON_PLAYER_FIRE, which follows ON_PLAYER_DIE_BY_OWNER and so equals 105.
        /// </summary>
        HIT_DOKILL_DRAW = ON_PLAYER_FIRE,
        GAME_LOAD_START = SetLiveCamera + 2,
        DoWarp,
        CLOSE_SMOKEBOMB,
        ADD_SMOKEBOMB = SmokeEffectCreated,
        SetMoveDirection = CLOSE_SMOKEBOMB + 2,
        showRebornPanel,
        TRB_PackMove,
        TRB_StopPack,
        ADD_IMAGEBLUR,
        BattleEndKill,
        BigHeadModeInit,
        ChangeCamera = CAMERA_READY,
        /// <summary>
        /// Hurt, PLAYER_DIE and OnPlayerDie all equal 2, so a switch can label only one of them; a
        /// second case with the same value does not compile.
        /// </summary>
        Hurt = OnPlayerDie,
        /// <summary>
        /// BigHeadModeInit is 101, so this anchor is 104, and the implicit run after it reaches
        /// SkinMgrThrowGun at 109.
        /// </summary>
        ON_PLAYER_DIE_BY_OWNER = BigHeadModeInit + 3,
        ON_PLAYER_FIRE,
        PLAYER_IN_DELIVERY_ROOM,
        ShootHit,
        SkinMgrDamage,
        SkinMgrThrowGun,
        StartPlayerGod = GOD_TIME,
        /// <summary>
        /// SkinMgrThrowGun + 2 = 111, the highest value in the enum; every member after it is an
        /// alias of an earlier one.
        /// </summary>
        UavShootHit = SkinMgrThrowGun + 2,
        GAME_PLAYER_FIRST_BORN = CAMERA_READY,
        PLAYER_DIE = OnPlayerDie,
        PLAYER_REBORN = OnPlayerReborn,
        PLAYER_REBORN_CUSTOM = OnPlayerRebornCustom,
        REFRESH_WPON_PACKGE = OnRefreshWponPackge,
        PLAYER_LEAVEROOM = OnPlayerLeaveRoom,
        PLAYER_SELECT_WPON_COMPLETE = OnPlayerSelectWponComplete,
        /// <summary>
        /// Five names besides CAMERA_READY resolve to 58: ChangeCamera, GAME_PLAYER_FIRST_BORN,
        /// G_PlayerFirstReborn, GamePlayerFirstReborn and ON_FIRST_VIEW_CAMERA_READY. None of them
        /// equals OnPlayerFirstReborn at 6.
        /// </summary>
        G_PlayerFirstReborn = CAMERA_READY,
        GamePlayerFirstReborn = CAMERA_READY,
        ON_FIRST_VIEW_CAMERA_READY = CAMERA_READY,
        PVE_DOCOMBAT = DoWarp,
        OnReceiveDamageEvent = AI_DAMAGE,
        ON_AI_PLAYER_CHECK_HIT = ShootHit,
        ON_AI_UAV_CHECK_HIT = UavShootHit,
    }

    /// <summary>
    /// Codes with gaps: explicit anchors such as 12, 19, 0x17 (23), 0x1b (27), 0x2a (42), 0x2c
    /// (44), 98 and 128 restart the count. Each member without an initializer takes the previous
    /// value plus one.
    /// </summary>
    public enum PhotonNetR : byte
    {
        RoundStart = 0x1,
        RoundFinish = 0x2,
        GameOver = 0x4,
        DisConnect = 0x5,
        WaitForRoundStart = 0x6,
        ExplodeKill = 12,
        RefreshTeamCount,
        SetBombCarrier,
        BombExplode,
        BecomeMonster,
        RefreshHP,
        OnPlayerJoinedRoom = 19,
        RefreshSupply,
        GetSupply,
        /// <summary>
        /// 0x17 is 23, so 22 is skipped after GetSupply at 21; RefreshTeam and SyncNPC follow as 24
        /// and 25.
        /// </summary>
        GetPlayerData = 0x17,
        RefreshTeam,
        SyncNPC,
        Ready_R = 0x1b,
        SetBoomState_R,
        Headshot_R,
        BotAttack,
        RefreshGun,
        DeleteGun,
        UpDownGun,
        LeaderGun,
        GunMax,
        NotLeader,
        BuyChangeESScore,
        DoDamage_Receive,
        BattleChangeESScore,
        AI_DropGun,
        RaidDamagePlayer = 0x2a,
        OnUpdateHp = 0x2c,
        RaidSetPlayerHP,
        RaidStepChange,
        RaidPlayerLevelUp,
        RaidShowTips,
        SyncPlayerAssist,

        /// <summary>
        /// Following SyncPlayerAssist at 49, these run from 50 to 56. Those are the codes
        /// Send_Ball_Get through Send_Ball_Replace use in PhotonNetS. Receive_Ball_STATE takes 54,
        /// where the sending set has no member.
        /// </summary>
        Receive_Ball_Get,
        Receive_Ball_Join,
        Receive_Ball_WaitStart,
        Receive_Ball_Start,
        Receive_Ball_STATE,
        Receive_Ball_Shoot,
        Receive_Ball_Replace,

        /// <summary>
        /// 出错
        /// </summary>
        Error = 98,
        DrawLine,

        //FPS同步开始
        RPCMove = 128,
        ReceiveBuff = 129,
        RaidSomeOneRebornOther = 130,
        OccupyInfo = 131,
        ReceiveProperty = 133,
        ForwardToOtherPerson = 135,
        BKOPlayerOutSuccess = 136,
        /// <summary>
        /// 领土战可破坏物  INfWAY_EVENT=24  channelAttackActions
        /// </summary>
        DoDamage_DestroyableBuilding = 137,
        /// <summary>
        /// Continues from 137, so these take 138 to 143.
        /// </summary>
        BKOPushChangeOutPointState,
        BKOPushData,
        BKOSetDoorData,
        BombPlant,
        MessageBox,
        Res_To_Next_Step,
    }


    /// <summary>
    /// Sending codes mix hex and decimal anchors, and members with no initializer continue from the
    /// previous one. Ready at 0x79 (121) therefore gives C4Carry through DoDamage_AI the values 122
    /// to 127.
    /// </summary>
    public enum PhotonNetS : byte
    {
        Send_Ball_Get = 0x32,
        Send_Ball_Joined = 0x33,
        Send_Ball_HalfTime = 0x34,
        Send_Ball_Start = 0x35,
        Send_Ball_Shoot = 0x37,
        Send_Ball_Replace = 0x38,

        RegisterGroundWeapon = 100,
        PickupGroundWeapon = 101,
        UseWeapon = 102,
        EnterBattle = 103,
        AddPoints = 104,
        SetBoomState = 109,
        FinishGame = 110,
        GoingToFinish = 115,
        SendGetSupply = 117,
        LodingOk = 118,
        GetPlayerData = 119,
        GetCache = 120,
        Ready = 0x79,
        C4Carry,
        PickUpGun,
        WareHouseGuns,
        BuyESScore,
        Ping,
        /// <summary>
        /// DoDamage_AI is 127 and RPCMove is pinned to 128. A member added to the run after Ready
        /// would get 128 and share RPCMove's code without any error.
        /// </summary>
        DoDamage_AI,
        TestGameOver = 199, //0xc7
        RPCMove = 128,
        /// <summary>
        /// SendBuff continues to 129; SkillHatred below likewise becomes 134 after SendProperty at
        /// 133.
        /// </summary>
        SendBuff,
        RaidRebornOther = 0x82,
        EnterOccupyArea = 131,
        SkillHit = 132,
        SendProperty = 133,
        /// <summary>
        /// 技能仇恨值
        /// </summary>
        SkillHatred,
        SForwardToOtherPerson = 135,
        BKOPlayerIntoOutPoint = 136,
        DoDamage_DestroyableBuilding = 137,
        BattleItemUse = 138,
        /// <summary>
        /// These aliases reuse existing codes rather than taking new ones. BotAttack_client follows
        /// RaidUseItem, an alias of BattleItemUse at 138, so it is 139.
        /// </summary>
        SEND_Ball_Get = Send_Ball_Get,
        SEND_Ball_Join = Send_Ball_Joined,
        SEND_Ball_Shoot = Send_Ball_Shoot,
        ENTERBATTLE = EnterBattle,
        GetRpcCache = GetCache,
        SomeOneRebornOther = RaidRebornOther,
        RaidUseItem = BattleItemUse,
        BotAttack_client,
    }

    /// <summary>
    /// 技能类型
    /// </summary>
    public enum SpellType
    {
        /// <summary>
        /// 无限移速 25_KCS_max
        /// </summary>
        INF_Speed = 0,
        /// <summary>
        /// Follows INF_Speed at 0, so Active is 1.
        /// </summary>
        Active,
    }
}
