/// <summary>
/// Ids and constants read through EventID.*.
/// </summary>
public class EventID
{
    /// <summary>
    /// Literal ids are 35500 plus position, and an aliased member leaves its number unused:
    /// UI_COMBAT_SHOW_C4 holds position 5, so INPUT_ENABLED, the seventh member, is 35506.
    /// </summary>
    public const int ClientDataResponse = 35500;
    public const int ClickToggleBattleRadio = 35501;
    public const int BeginSystemBattle = 35502;
    public const int IsInWatchMode = 35503;
    public const int WatchTarget = 35504;
    public const int UI_COMBAT_SHOW_C4 = (int)UIFightEvent.OTHER_FIGHT_C4;
    public const int INPUT_ENABLED = 35506;
    /// <summary>
    /// Breaks the run with 200, the same number as CombatNotify.CLI_CX_BULLET_CREAT.
    /// </summary>
    public const int PLAYER_DOCOMBAT = 200;
    public const int UI_COMBAT_FIRETARGERTPLAYER = 35508;
    public const int SYS_OPENAUTO_CALLBACK = 35509;
    public const int SHOWLOADINGSCENE_END = 35510;
    public const int FIGHT_READY_PACKAGE_CLOSE = 35511;
    public const int JOY_CLICK_A = (int)msg_event.VR_ABUTTON;
    public const int JOY_DRAG_UP = (int)msg_event.VR_JOYUP;
    public const int JOY_DRAG_DOWN = (int)msg_event.VR_JOYDOWN;
    public const int UPDATE_TEAM_LIST = 35515;
    public const int AddPlayerData_Kill_Message = 35516;
    public const int BOT_INIT = 35517;
    public const int BOT_BEATTACK = 35518;
    public const int BOT_DIE = 35519;
    public const int BT_HITED_DRAW = 35520;
    public const int ON_PROJECT_HIT = 35521;
    /// <summary>
    /// Chains through ENotifyIndex.OnIdle to AnimaName.Idle, so it moves if either changes.
    /// </summary>
    public const int AI_STAND = (int)ENotifyIndex.OnIdle;
    public const int GET_ATTACK_PLAYER = (int)Combat.Enum.InternalEvent.GetAtkPlayer;
    public const int GET_NEAREST_ENEMY_PLAYER = 35524;
    public const int GET_MODEL_POS = (int)Combat.Enum.InternalEvent.GetModelPos;
    public const int GRENADE_DAMAGE = IdCtrl.GrenderDamage;
    public const int SYNC_DO_DAMAGE = 35527;
    public const int ON_FIRE_HIT_AI = 38;
    /// <summary>
    /// Same value, 17, as EventKey.SkillIdentify.
    /// </summary>
    public const int SHOW_SKILLICON_CLICKTEXT = 17;
    public const int BOSS_RAID_HP_CHANGE = 35530;
    public const int CORE_TOWER_HP_CHANGE = 35531;
    public const int MYCORE_TOWER_HP_CHANGE = 35532;
    public const int RAID_FIGHT_MODE_MON_UNDER_ATK = 35533;
    public const int RAIDMON_DIE_HP_SNAP_RELIVE = 35534;
    public const int RAIDMON_FLYIN_ANIM = (int)ENotifyIndex.OnFlyUp;
    public const int RAIDMON_FLYOUT_ANIM = (int)ENotifyIndex.OnFlyDown;
    public const int ON_AIR_EVENT_FLYDOWN_END = (int)ENotifyIndex.OnFlyLand;
    public const int AI_REMOVE_CONTROLLER = (int)ENotifyIndex.IsDie;
    public const int RAIDMON_SEALSTONE_OPEN = 35539;
    public const int TOWER_RAID_REMOVE = 35540;
    public const int RAIDMONGROL_ON_DIE_DESTROY = EventConst.MonDieByOwnerMethod;
    public const int RAID_MON_HIT_PLAYER = EventConst.PlayerHitedBySkill;
    public const int GET_AI_PERSON_SKIN = (int)Combat.Enum.InternalEvent.GetPersonSkin;
    public const int FIGHT_SHOW_ACHIEVE = (int)UIFightEvent.REFRESH_KillAchieve;
    public const int FIGHT_PACKAGE_SHOWORHIDE = 35545;
    public const int VETOFIGHT_CHANGEMAP = 35546;
    public const int FIGHT_OBSERVE_PERSON_CHANGED = 35547;
    public const int RaidChangeInfoPos = 35548;
    public const int AddRaidTeammate = 35549;
    public const int OnPlayerLevelup = 35550;
    /// <summary>
    /// From here many members are second names for ids above or in EventConst: BossIniting is
    /// 28914, BossInit 28915, BossHpChanged 35530, TowerDestroyed 35540, HomeCoreBlood 35531 and
    /// AttackHomeCore 35532. Two names with one number cannot both be case labels in the same
    /// switch.
    /// </summary>
    public const int BossIniting = EventConst.LoadRaidBossHpUI;
    public const int BossInit = EventConst.LoadEnermyCoreHpUI;
    public const int BossHpChanged = BOSS_RAID_HP_CHANGE;
    public const int TowerDestroyed = TOWER_RAID_REMOVE;
    public const int HomeCoreBlood = CORE_TOWER_HP_CHANGE;
    public const int AttackHomeCore = MYCORE_TOWER_HP_CHANGE;
    /// <summary>
    /// EventConst.OnReborn reads this value, so it has to stay independent of OnReborn; otherwise
    /// the two constants would refer to each other and not compile.
    /// </summary>
    public const int UpdateBossStats = 35557;
    public const int SeverReport = EventConst.WinEffPlayEnd;
    public const int RaidFailed = EventConst.ShowRaidLostTui;
    public const int EvQMechineInit = 35560;
    /// <summary>
    /// CaveReive resolves to 35534, CaveDie to 35539, EvAttackOurTower to 35533 and EvAutoReborn to
    /// 28904.
    /// </summary>
    public const int CaveReive = RAIDMON_DIE_HP_SNAP_RELIVE;
    public const int CaveDie = RAIDMON_SEALSTONE_OPEN;
    public const int EvAttackOurTower = RAID_FIGHT_MODE_MON_UNDER_ATK;
    public const int InDangerAreaChanged = EventConst.InDangerChanged;
    public const int EvPlayerLevelChanged = (int)UIFightEvent.RaidRefreshPlayerLevel;
    public const int EvFightModeType = EventConst.ShowFightMode;
    public const int EvCaveCount = EventConst.UpdateCaveCount;
    public const int EvBossOut = (int)UIFightEvent.RaidRefreshBossOutTime;
    public const int EvWarning = EventConst.ShowRaidTips;
    public const int EvItemCount = EventConst.UpdateItemCount;
    public const int EvHPRecover = 35571;
    /// <summary>
    /// 69, the same as ENotifyEvent.ShowResult.
    /// </summary>
    public const int RoundOver = EventDefineing.OpenResultWindowFromServer;
    public const int EvSelfOwnerID = 35573;
    public const int EvAutoReborn = EventConst.RaidTotalEndRebornWithAuto;
    public const int TRB_C4Progress = 35575;
    public const int TRB_C4_Button = 35576;
    public const int TRB_C4_OnArea = 35577;
    public const int TRB_C4_CountDown = 35578;
    /// <summary>
    /// TRB_C4_Fall and UI_COMBAT_SHOW_C4 both equal UIFightEvent.OTHER_FIGHT_C4, so the int id
    /// alone cannot tell them apart.
    /// </summary>
    public const int TRB_C4_Fall = (int)UIFightEvent.OTHER_FIGHT_C4;
    public const int FightController_Sure = 35580;
    public const int ServerReborn = 35581;
    public const int TRBC4PROMPT = 35582;
    public const int TRBC4PROMPTOFF = 35583;
    public const int TRBC4SETPROMPT = 35584;
    public const int C4PutDown = 35585;
    public const int BattleChangeWeaponRightClickinHud = 35586;
    /// <summary>
    /// Same value as EventType.KillEnemyEvent.
    /// </summary>
    public const int EventUIGainKillScore = (int)UIFightEvent.OLD_FIGHT_UI_FIGHTSCORE_KILL;
    public const int EventUIGainToMonster = 35588;
    public const int FightMVPUIEvent = (int)UIFightEvent.REFRESH_TACTICS_STATISTICE;
    public const int FightDisplaySkadaForJudge = 35590;
    /// <summary>
    /// 39 here; ENotifyEvent.AddBuff is 178.
    /// </summary>
    public const int AddBuff = 39;
    public const int PlayerDie = 35592;
    /// <summary>
    /// Also read as EventDefineing.CustomUIEditing.
    /// </summary>
    public const int FightUICustomStatus = (int)UIFightEvent.MSG_Customediting;
}
/// <summary>
/// Ids and constants read through EventId.*.
/// </summary>
public class EventId
{
    /// <summary>
    /// Same InternalEvent value as ENotifyEvent.ControlFace.
    /// </summary>
    public const int Birthday_SkinPreview = (int)Combat.Enum.InternalEvent.Trig_SkinInactive;
}
