/// <summary> 
/// HUD,全局GUI对象系统类型
/// </summary>
public enum HudType
{
    /// <summary>
    /// Zero marks an invalid window ID, and every later member is numbered by position.
    /// </summary>
    WindowID_Invaild = 0, //窗口ID(非法ID)
    /// <summary>
    /// Values are implicit, so adding or removing a member anywhere shifts every ID after it.
    /// </summary>
    winEquip,//装备窗   
    winStorehouse,//仓库窗口
    winNewStorehouse,//新仓库窗口
    winRechargeAIP,//充值窗口
    winActivity,//活动界面
    winPerInfo,//角色信息窗口
    winLandingPrize,//登陆有礼
    winLuckyGuy,//幸运大转盘
    winStore,//商店窗口
    winCheckEquip,//观察装备
    MailPanel,//邮箱窗口
    winFightReady,//战斗状态面板
    winRoom,//房间
    winFriendsSystem,//好友窗口
    winShop,//商店窗口,
    winWaitRoom_v1,//等待房间，举行升级
    winPVEPlotTask,//PVE剧情模式任务奖励窗口
    winMydravivoShop,//神秘商店
    /// <summary>
    /// This member has no comment, but it still takes up a number.
    /// </summary>
    winModified,
    WinChooseEquip,//推荐装备界面
    winChannelChange,//频道切换
    winTaskPanel,
    winPveBossCreateRoom,
    winPveBossRoom,
    winGuideTalk,
    WinTeam,
    winRankList,
    winPveCreateRoom,
    winPveRoom,
    ExchangePanel,
	winAchieve,
	WinQualifyingPerson,
    ExchangeDPanel,
    WinQualifyingRoom,
    WinqualifyingWait,
	winLuckRange,
    QualifyInfoPanel,
    /// <summary>
    /// The blank line below does not skip a value; numbering continues by one.
    /// </summary>
    VIPPanel,
    
    winCreateRoom_v1,
    WinMainMenu,
    WinInviteFriend,
    WinSystemSet,
    WinMatch,
    winAllChat,
    OtherPlayerInfo,//查看其他玩家信息
    WinBattleToMainMenu,
	NewWinShop,
    NewWinWarehouse,
    winActivityNew,
    winFightUIManage,
    winGuideHelp,
    WinQualifying,
    WinWarehousePop,//道具使用弹窗
    winVip,
    WinExchangeGoldPanel,
    WinFriendInviteQua,
    WinQualifyingMatchingPanel,
    WinQualifyingMatchVSPanel,
    WinVipLevelUp,
    WinLuckRangePanel,
    WinRulesPanel,
    WinRoomMembersChat,
    WinActivityPicsPop,//美女弹窗

    /// <summary>
    /// The guide windows below keep consecutive numbers.
    /// </summary>
    winGuideAimPoint, //引导打开-瞄准
    winGuideFire,
    winGuideMove,
    winGuideMoveByFire,
    winGuideMoveLookAt,

    WinSelectFireTypePanel,
    winSetgame,
    winFightSetting,
    /// <summary>
    /// The VR guide variants sit after winFightSetting rather than next to their non-VR versions.
    /// </summary>
    winGuideMoveLookAt_VR,
    winGuideMove_VR,
    winGuideFire_VR,
    winGuideAimPoint_VR,

    //自定义按键
    winCustomUI,
    
    //战斗战前准备板子
    winFightReadyPanel,
    WinTeamQManager,
    LoadingScenceProgress,
    /// <summary>
    /// Trailing spaces before the comma do not affect the value.
    /// </summary>
    WinGuild  ,    //公会界面    
    WinCreateQualifyingTeam,
    Win05Landing,//0.5登录界面        
        
    WinSearchFightTeam,
    WinInviteTeam,        
    //激活码兑换界面
    winActivationcode,
    WinBlackMarket,
    WinTeamQMatchPanel,

    WinHeadPortrait,    //头像更换界面
    WinTeamRoomMembersChat,//组队聊天
    WinTQualifyingMatchVSPanel,//组队加载界面
	WinNewChat,
    winMail,  //0.5邮件界面   

    //物品列表界面
    BoxListPanel,
    WinSettingVR,
    WinESports, //电竞公会
    WinESRule, //电竞公会排名规则
    WinESConvertItem,
    FightBefore,
    WinSetting, //设置界面
    WinESExchange, //电竞公会兑换界面 
    winFriend,//好友界面
    WinSingleMission,//单人任务界面
    winBuyESScore,//购买电竞积分
    winGuideTalkByPlot,//走完剧情后的任务对话界面
    WinESRangking,
    winGuideStepInfo,
    winGBSelectModel,
    WinESResultHasReward ,
    WinESResultNoReward,
    WinQuickMatch, //不设置火力范围时的快速匹配
    winGuideTask,
    WinGuideMask,
    WinGuideTurnTo,
    WinGuideByFightEnd,
    WinGuideSetting,
    WinGuideAutoMask,

    winFlag,    //标记界面

    WinSettingVRMoJing,
    WinESTopTip,
    /************* 0.5.1 ***********/
    WinESReport,
    WinESChallenge,
    WinUAV,
    WinRaidTC,
    WinMultiPve,
    winCreateRoomRaid,
    WinPveRule,
    WinRaidTeam,
    winUavMakePanel,
    WinRaidRoomMembersChat,
    winUavSynthesis,
    winUavMakeResult,
    WinGuideUAVMask,
    WinGVG,
    WinJudgeSearch,
    winWaitRoomGvG,
    WinGuideRaidMask,
    WinGuildExplain,
    /************* 0.5.2 ***********/
    Hud_TopBar,
    WinMatchPve,

    WinESRewardsList,
    WinESMatch,
    WinQulifyingRoot,
    UIContrastPanel,

    WinFriendInviteBattle,

    WinShopHonor,    //荣耀商城
    WinGashapon,     //扭蛋
    winRecharge,     //充值
    winLanguage,     //语言切换
    winCashCoupon,//代金券
    WinFirstRecharge,// 首充界面
    WinLadder,
    WinLadderInfo,
    WinLadderTeam,

    WinSlotMachine,
    WinSELMELIN,//移动mm
    /// <summary>
    /// Last member; appending here is the only change that leaves existing values untouched.
    /// </summary>
    WinEvaluation, //打分界面
    NONE,
}


/// <summary>
/// Numbering starts at 1, so default(Language), which is 0, is not a named member.
/// </summary>
public enum Language : int
{
    /// <summary>
    /// 中国
    /// </summary>
    zhCN = 1,
    /// <summary>
    /// 台湾
    /// </summary>
    zhTW,
    /// <summary>
    /// 英语
    /// </summary>
    enUS,
    /// <summary>
    /// 韩国
    /// </summary>
    koKR,
    /// <summary>
    /// 越南
    /// </summary>
    viVn,
    /// <summary>
    /// 阿拉伯
    /// </summary>
    arAB,
    /// <summary>
    /// 日本
    /// </summary>
    jaJP,
    /// <summary>
    /// 泰国
    /// </summary>
    thTH,
    /// <summary>
    /// 土耳其
    /// </summary>
    trTR,
    /// <summary>
    /// 柬埔寨
    /// </summary>
    camBO,
    /// <summary>
    /// 马来西亚
    /// </summary>
    msMS,
    /// <summary>
    /// 俄罗斯
    /// </summary>
    ruRU,

    /// <summary>
    /// 德国
    /// </summary>
    deDE,
    /// <summary>
    /// 西班牙
    /// </summary>
    esES,
    /// <summary>
    /// 菲律宾
    /// </summary>
    enPH,
    /// <summary>
    /// 西班牙(ESP)
    /// </summary>
    esESP,
    /// <summary>
    /// 乌克兰
    /// </summary>
    ruUA,
    /// <summary>
    /// 印度尼西亚
    /// </summary>
    enID,
    /// <summary>
    /// 埃及
    /// </summary>
    arEG,
    /// <summary>
    /// 西班牙（阿赞廷）
    /// </summary>
    esAR,

    /// <summary>
    /// 澳大利亚
    /// </summary>
    enAU,
    /// <summary>
    /// 印度
    /// </summary>
    enIN,

    /// <summary>
    /// 尼日利亚
    /// </summary>
    arNG,
    /// <summary>
    /// 奥地利
    /// </summary>
    deAT,
    /// <summary>
    /// 新西兰
    /// </summary>
    enNZ,
    /// <summary>
    /// 加拿大
    /// </summary>
    enCA,
    /// <summary>
    /// 哥伦比亚
    /// </summary>
    esCO,
    /// <summary>
    /// 秘鲁
    /// </summary>
    esPE,
    /// <summary>
    /// 智利
    /// </summary>
    esCL,

    /// <summary>
    /// 阿尔及利亚
    /// </summary>
    arDZ,
    /// <summary>
    /// 摩洛哥
    /// </summary>
    arMA,
    /// <summary>
    /// 南非
    /// </summary>
    enZA,
    /// <summary>
    /// 美国
    /// </summary>
    enUSA = 33,
    /// <summary>
    /// 英国
    /// </summary>
    enUK,
    /// <summary>
    /// 法国
    /// </summary>
    frFR,
    /// <summary>
    /// 荷兰
    /// </summary>
    enNE,
    /// <summary>
    /// 萨尔瓦多
    /// </summary>
    enSV,
    /// <summary>
    /// 瑞士
    /// </summary>
    enSW,

    /// <summary>
    /// 法国
    /// </summary>
    enRF,
    /// <summary>
    /// 圣基茨和尼维斯
    /// </summary>
    enKN,
    /// <summary>
    /// 多米尼克
    /// </summary>
    enKD,

    /// <summary>
    /// 圣基茨和尼维斯
    /// </summary>
    enKB,

    /// <summary>
    /// 意大利
    /// </summary>
    enIT,
    /// <summary>
    /// 词岛
    /// </summary>
    enRI,

    /// <summary>
    /// 中国香港
    /// </summary>
    zhHK,

    /// <summary>
    /// 中国澳门
    /// </summary>
    zhMO,
    /// <summary>
    /// 留尼旺
    /// </summary>
    enRE,

    /// <summary>
    /// 巴西
    /// </summary>
    enBR,

    /// <summary>
    /// 简体繁体文字
    /// </summary>
    zhCNF,
    /// <summary>
    /// Distinct from enBR above because C# member names are case-sensitive; this one is 50 and enBR
    /// is 48.
    /// </summary>
    enBr
}

/// <summary>
/// NONE is first, so it is the default value 0.
/// </summary>
public enum LUCKPANELTYPE
{
    /// <summary>
    /// Means no reward type.
    /// </summary>
    NONE,//空
    DIAMOND,//钻石
    SUPERTYPEARMS,//极品装备
    ARMS,//装备
    Gashpon,//扭蛋
}

public enum JUDGESELECE
{
    NONE,
    PLAYER,
    ROOM
}
/// <summary>
/// Two landing-prize message kinds: a prize message and a refresh.
/// </summary>
public enum LandingPrizeMsg
{
    LANDPRIZE,
    REFRESH
}

public enum InviteFriendModeType
{
    /// <summary>
    /// Invitations for ranking mode versus raid mode.
    /// </summary>
    Ranking,

    Raid,
    Qualifying,
    Normal
}

/// <summary>
/// Declared in progress order, so None is 0 and InviteSuccess is 4; comparing states numerically
/// depends on this order.
/// </summary>
public enum InviteToBattleState
{
    /// <summary>
    /// 战前准备状态,未被邀请中
    /// </summary>
    None,
    /// <summary>
    /// 战前准备状态,可被邀请中
    /// </summary>
    Free,
    /// <summary>
    /// 被邀请中,展示界面中
    /// </summary>
    HasInvite,
    /// <summary>
    /// 被邀请中,界面准备中/已经准备
    /// </summary>
    ReadTime,
    /// <summary>
    /// 被邀请中,邀请成功,加入房间中
    /// </summary>
    InviteSuccess
}

public enum InviteFriendType
{
    /// <summary>
    /// None, which is 0, is the default when no source is set.
    /// </summary>
    None,
    Friend,     //好友
    TeamMember, //组队中的玩家
    /// <summary>
    /// Teammates in a GVG fight.
    /// </summary>
    FightTeammate //战斗队友(GVG)
}
/// <summary>
/// Stored in a byte, so values must stay within 0 to 255.
/// </summary>
public enum JoinMode : byte
{  
    Default = 0,
    
    /// <summary>
    /// Values run 1 to 3 by position after Default.
    /// </summary>
    CreateIfNotExists,

    JoinOrRejoin,

    RejoinOnly,
}
