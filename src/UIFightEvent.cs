/*
 * Ushort codes for fight UI events, grouped by member prefix. The groups cover control input,
 * getters, refresh notices, C4, infection, legacy, custom layout, gun-king, score, occupy, raid,
 * UAV buff and skill, flash and backout events. Values 0–114 are written explicitly. From 115 on
 * they are assigned implicitly in declaration order, up to RefreshWeapon at 188. Adding, removing
 * or reordering any member past 114 renumbers every member after it.
 */
using CSUI.Core;
using UnityEngine;
public enum UIFightEvent : ushort
{
    /// <summary>
    /// Explicit block: each member equals its written number, 0 through 114 with no gaps. These
    /// values stay fixed whatever is changed further down.
    /// </summary>
    CTRL_Walking = 0,
    CTRL_Jumping = 1,
    CTRL_Crouching = 2,
    CTRL_Shooting = 3,
    CTRL_Quick = 4,
    CTRL_Reload = 5,
    CTRL_InDisBomb = 6,
    CTRL_Pick = 7,
    CTRL_Throw = 8,
    CTRL_TransWpon = 9,
    CTRL_NextWpon = 10,
    CTRL_PreWpon = 11,
    CTRL_CurWpon = 12,
    CTRL_HandWponToThrow = 13,
    CTRL_GunSightForce = 14,
    CTRL_SnipeValue = 15,
    CTRL_Show = 16,
    CTRL_Fire2 = 17,
    CTRL_KickLeg = 18,
    CTRL_SnipeCloseMirror = 19,
    CTRL_SnipeCloseMirrorByBtn = 20,
    CTRL_Moving = 21,
    CTRL_TurnLook = 22,
    CTRL_RefreshCorss = 23,
    Get_Viewer = 24,
    Get_IsInViewer = 25,
    Get_IsInForceViewer = 26,
    REFRESH_BulletAddition = 27,
    REFRESH_DIE = 28,
    REFRESH_REBORN = 29,
    REFRESH_CLOSE_GUNGROUP = 30,
    REFRESH_JUDGEMODE = 31,
    REFRESH_JUDGE_CTRLMODE = 32,
    REFRESH_TouchBebanFirst = 33,
    REFRESH_TACTICS_STATISTICE = 34,
    REFRESH_TACTICS_STATISTICE_JUDGE = 35,
    REFRESH_HP_AllHide = 36,
    REFRESH_HP_Attack_Focus = 37,
    REFRESH_ALL_INTERFACE = 38,
    REFRESH_BTN_SHOOT = 39,
    REFRESH_GunSightMask = 40,
    REFRESH_GunSightMaskFOV = 41,
    REFRESH_ObserverPerspective = 42,
    REFRESH_ObserverPerspectiveBy = 43,
    REFRESH_ObserverLeftAndRight = 44,
    REFRESH_ON_ObserverTypeChange = 45,
    REFRESH_ObWatchingTeamate = 46,
    REFRESH_ToObserver = 47,
    REFRESH_TeamPersonNum = 48,
    REFRESH_FightRunData = 49,
    REFRESH_PartCTRL_Quick = 50,
    REFRESH_FightPlayerData = 51,
    REFRESH_FightPlayerDataCustom = 52,
    REFRESH_RoundData = 53,
    REFRESH_RoundTime = 54,
    REFRESH_TotalRound = 55,
    REFRESH_BEHIT_SHOW = 56,
    REFRESH_WaitTextInfo = 57,
    REFRESH_PlayerJoin = 58,
    REFRESH_SYS_INFO_FIGHT = 59,
    REFRESH_KillData = 60,
    REFRESH_KillAchieve = 61,
    REFRESH_PickThrow = 62,
    REFRESH_INIT_MINIMAP = 63,
    REFRESH_GlobalLastPlayers = 64,
    REFRESH_GlobalFirstBlood = 65,
    REFRESH_GlobalHolyShit = 66,
    REFRESH_GlobalEndHolyShit = 67,
    REFRESH_PlayerKillCount = 68,
    REFRESH_GlobalACE = 69,
    REFRESH_KillCount = 70,
    REFRESH_AceFlag = 71,
    REFRESH_DropDownWpon = 72,
    REFRESH_WponPackge = 73,
    REFRESH_C4Buttom = 74,
    REFRESH_C4Progress = 75,
    REFRESH_C4Area = 76,
    REFRESH_C4CountDown = 77,
    REFRESH_C4Icon = 78,
    REFRESH_C4IconFinish = 79,
    Notify_C4Area = 80,
    REFRESH_INF_SPEEDUP_EFFECT = 81,
    REFRESH_INF_UIACTIVE = 82,
    REFRESH_INF_LV = 83,
    REFRESH_INF_TIP = 84,
    REFRESH_INF_ATKPER = 85,
    REFRESH_INF_TOCTRL_INF = 86,
    REFRESH_INF_TOCTRL_NONE = 87,
    REFRESH_INF_TOCTRL_ROLE = 88,
    REFRESH_HP_Recover = 89,
    REFRESH_QUA_DIAMOND = 90,
    OTHER_FIGHT_C4 = 91,
    /// <summary>
    /// OLD_ members fill 92–101 inside the explicit block.
    /// </summary>
    OLD_FIGHT_UI_FIGHTSCORE_KILL = 92,
    OLD_FIGHT_UI_FIGHTSCORE_TOMONSTER = 93,
    OLD_FIGHT_UI_RECOVERHP = 94,
    OLD_FIGHT_ACCURACY = 95,
    OLD_FIGHT_INPUT = 96,
    OLD_HideC4 = 97,
    OLD_C_4IsShow = 98,
    OLD_C4PromptTimeDown = 99,
    OLD_ThrowC4 = 100,
    OLD_ChooseC4 = 101,
    MSG_CustomRefresh = 102,
    MSG_Customediting = 103,
    MSG_CloseCustomWin = 104,
    REFRESH_GunKingMyDieByKnife = 105,
	REFRESH_GunKingEnemyDie = 106,
	REFRESH_GunKingMyWeapLevel = 107,
	REFRESH_GunKingLeader = 108,
	REFRESH_GunKingMax = 109,
	REFRESH_GunKingNoLeader = 110,
    REFRESH_ShowRevenge3DIcon = 111,
    REFRESH_PersonMyCurrScore = 112,
    REFRESH_PersonMyScoreMinus = 113,
    REFRESH_UIMyCurrScore = 114, // UI 直接改变分数
    /// <summary>
    /// This is the first implicit member and takes 115, one more than REFRESH_UIMyCurrScore's
    /// explicit 114. Every later value counts on from here.
    /// </summary>
    REFRESH_PersonMyCurrScoreChange, // 因为杀人 而改变
    REFRESH_PersonExitGame,
    REFRESH_PersonCurrTeamScore,

    /// occupy
    REFRESH_OccupyTeam,
    /// <summary>
    /// The occupy group runs from REFRESH_OccupyTeam at 118 to REFRESH_OccupyPoint at 121.
    /// </summary>
    REFRESH_OccupyTeamBar,
    REFRESH_OccupyTeamScore ,
    REFRESH_OccupyPoint,

    REFRESH_BigHeadLevel,

    FIGHT_CHATTACTIC_ONOFF,
    REFRESH_FIGHTUI_INIT,
    REFRESH_PartAutoFire,

    // raid
    REFRESH_RAID_BOSS_HP,
    /// <summary>
    /// The raid group starts at 126 with REFRESH_RAID_BOSS_HP and ends at 150 with
    /// RaidRefreshOnHPRecover. Its REFRESH_ and Raid prefixes share one contiguous range.
    /// </summary>
    REFRESH_RAIDMOBA_ALIENCORE_HP, 
    REFRESH_RAIDMOBA_HUMANCORE_HP, 
    REFRESH_RAID_DESTROY_TOWER,
    REFRESH_RAID_REBORN,
    RaidRebornAuto,
    RaidInitTeammateInfo,
    RaidOnPlayerLeave,
    RaidInitBossInfo,
    RaidOnFirstIntoTower,
    RaidInitAlienCoreInfo,
    RaidBattleRadioNewChange,
    OpenWinRaidTC,  // RaidTowerCountTip
    REFRESH_RAID_FAIL,
    RaidInDanger,
    RaidOnCaveRevive,
    RaidOnCaveDie,
    RaidOurTowerUnderAtkTip,
    RaidRefreshPlayerLevel,
    RaidInitUIByMode,
    RaidRefreshCaveCountTip,
    RaidRefreshBossOutTime,
    RaidShowSimpleTip,
    RaidRefreshItemCount,
    RaidRefreshOnHPRecover,

    // IUav buff
    REFRESH_UAV_BUFF_STATE,
    /// <summary>
    /// The UAV buff state, value and reset events are 151, 152 and 153.
    /// </summary>
    REFRESH_UAV_BUFF_VALUE,
    REFRESH_UAV_BUFF_RESET,

    // UAV hp
    REFRESH_PLAYER_HP,

    //UAVBuff
    GET_HAS_BUFFTYPE,


    // UAV skill >> player skill
    // skill 1
    REFRESH_PLAYER_BUILD_SKILL1 ,
    /// <summary>
    /// Skill 1 fills 156–161 and skill 2 fills 162–167 in the same order. Each skill-2 value is its
    /// skill-1 counterpart plus 6, e.g. REFRESH_PLAYER_SKILL1_CD 161 and REFRESH_PLAYER_SKILL2_CD
    /// 167.
    /// </summary>
    REFRESH_PLAYER_BUILD_SKILL1_CLOSE,
    REFRESH_PLAYER_TRIGGER_SKILL1 ,
    REFRESH_PLAYER_BTN1_STATE ,
    REFRESH_PLAYER_TRIGGER_CD_SKILL1 ,
    REFRESH_PLAYER_SKILL1_CD ,
    // skill 2
    REFRESH_PLAYER_BUILD_SKILL2 ,
    REFRESH_PLAYER_BUILD_SKILL2_CLOSE,
    REFRESH_PLAYER_TRIGGER_SKILL2 ,
    REFRESH_PLAYER_BTN2_STATE ,
    REFRESH_PLAYER_TRIGGER_CD_SKILL2 ,
    REFRESH_PLAYER_SKILL2_CD ,
    

    /// <summary>
    /// The UAV skill events take 168–171.
    /// </summary>
    REFRESH_UAV_BUILD_SKILL ,
    REFRESH_UAV_TRIGGER_SKILL ,
    REFRESH_UAV_TRIGGER_CD_SKILL ,
    REFRESH_UAV_BTN_STATE ,

    REFRESH_GUN_SPECIAL_BTN,
    RESET_GUN_SPECIAL_BTN,

    RaidSelectTeammate,
    OnHitedBySkill,

    OnRaidMonDie,
    OnRaidGameOverMoiveTimeEnd,

    /// <summary>
    /// This value is 178, apart from the other UAV buff events at 151–153.
    /// </summary>
    REFRESH_UAV_BUFF_STATE_SIMPLE,


    //res
    FlashBang,
    /// <summary>
    /// FlashBang is 179 and ResetFlashShader is 180.
    /// </summary>
    ResetFlashShader,
    
    //backout
    RefreshBKOPlayerCount,
    /// <summary>
    /// The backout group runs from RefreshBKOPlayerCount at 181 to RefreshBKOPointState at 186.
    /// </summary>
    OnBKOPlayerIntoOutPoint,
    RrereshBKOShowChangeSideTip,
    RefreshBKOOnPlayerOutSuccess,
    RefreshBKPOutPointFlag,
    RefreshBKOPointState,

    REFRESH_GET_RED_RED_PACKET,
    /// <summary>
    /// This is the last member at 188, well inside the ushort range.
    /// </summary>
    RefreshWeapon,
}
