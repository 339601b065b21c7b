/*
 * Keeps a fixed table that maps each HUD window type to a display level, and opens and closes HUD
 * windows so that each level has one current window. HudDataManager holds the table. HudManager
 * looks up a type's level in that table, loads the window's prefab from Resources on its first
 * open, and caches the instance under its level. It also records displaced windows in a per-level
 * back stack. A linked open that replaces the current window pushes that window's type, and a
 * linked close pops the last type and reopens it. HudRoot does the scene-side reparenting, and
 * broadcast messages announce each open and close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Broadcast;

/// <summary>
/// Lazily created singleton that owns the HudType-to-HudData table. OpenHud indexes this table
/// directly, so opening a type that has no entry throws KeyNotFoundException.
/// </summary>
public class HudDataManager
{
    private static HudDataManager _instance;
    /// <summary>
    /// The constructor replaces this empty dictionary with the populated table. The property hands
    /// out this same instance, so any caller can change the shared table.
    /// </summary>
    private Dictionary<HudType, HudData> _hudLevlData = new Dictionary<HudType, HudData>();

    public HudDataManager()
    {
        // The collection initializer calls Add for each pair, so listing a HudType twice makes the
        // constructor throw ArgumentException. The level decides which current window a newly
        // opened one replaces in HudManager.
        _hudLevlData = new Dictionary<HudType, HudData>
        {
            //TopBar
            {HudType.Hud_TopBar, new HudData(HudLevelType.NestPanel, true)},

            //仓库
            {HudType.winStorehouse, new HudData(HudLevelType.Middle, true) },

            //新的仓库
            {HudType.winNewStorehouse, new HudData(HudLevelType.NestPanel,true) },

            //AIP充值 
            {HudType.winRechargeAIP, new HudData(HudLevelType.Middle,true) },

            //活动界面
            {HudType.winActivity, new HudData(HudLevelType.NestPanel, true) },

            //个人信息界面
            {HudType.winPerInfo, new HudData(HudLevelType.NestPanel, true) },
            {HudType.winLandingPrize,new HudData(HudLevelType.PopPanel,false)},

            //幸运转盘
            {HudType.winLuckyGuy,new HudData(HudLevelType.Middle,true)},

            //商店
            {HudType.winStore,new HudData(HudLevelType.Middle,true)},

            //查看别人的装备详情
            {HudType.winCheckEquip,new HudData(HudLevelType.NestPanel,false)},

            //邮件
            {HudType.MailPanel,new HudData(HudLevelType.NestPanel,true)},

            //房间界面
            {HudType.winRoom,new HudData(HudLevelType.Middle,true)},

            //好友
            {HudType.winFriendsSystem,new HudData(HudLevelType.NestPanel,true)},

            //渠道商店(v1是ui做了模块化改变   老版)
            {HudType.winShop,new HudData(HudLevelType.NestPanel,true)},

            //房间界面v1版
            {HudType.winWaitRoom_v1,new HudData(HudLevelType.NestPanel,true)},

            //PVE任务解谜界面
            {HudType.winPVEPlotTask,new HudData(HudLevelType.Middle,true)},

            //神秘商店
            {HudType.winMydravivoShop,new HudData(HudLevelType.Middle,true)},

            //改装
            {HudType.winModified,new HudData(HudLevelType.Middle,true)},

            //战斗选择装备
            {HudType.WinChooseEquip,new HudData(HudLevelType.Middle,true)},

            //频道切换
            {HudType.winChannelChange,new HudData(HudLevelType.Middle,true)},

            //任务
            {HudType.winTaskPanel,new HudData(HudLevelType.NestPanel,true)},

            //Pve Boss房界面
            {HudType.winPveBossCreateRoom,new HudData(HudLevelType.Middle,true)},

            //PveBoss等待大厅
            {HudType.winPveBossRoom,new HudData(HudLevelType.Middle,true)},

            //引导对话框
            {HudType.winGuideTalk,new HudData(HudLevelType.PopPanel,false)},

            //星际战队
            {HudType.WinTeam,new HudData(HudLevelType.NestPanel,true)},

            //全服排行榜
            {HudType.winRankList, new HudData(HudLevelType.NestPanel,true)},

            //PVE创建房间王界面2
            {HudType.winPveCreateRoom,new HudData(HudLevelType.Middle,true)},

            //PVE等待大厅界面
            {HudType.winPveRoom,new HudData(HudLevelType.Middle,true)},

            //兑换面板
            {HudType.ExchangePanel,new HudData(HudLevelType.PopPanel,true) },

            //成就
            {HudType.winAchieve,new HudData(HudLevelType.NestPanel,true)},

            //联赛界面
            {HudType.WinQualifyingPerson,new HudData(HudLevelType.Middle,true)},

            //兑换系统面板  兑换货币
            {HudType.ExchangeDPanel,new HudData(HudLevelType.PopPanel,true)},

            //联赛创建房界面
            {HudType.WinQualifyingRoom,new HudData(HudLevelType.Middle,true)},

            //联赛等待大厅
            {HudType.WinqualifyingWait,new HudData(HudLevelType.Middle,true)},

            //抽奖
            {HudType.winLuckRange, new HudData(HudLevelType.Middle,true)},

            {HudType.QualifyInfoPanel, new HudData(HudLevelType.Middle,true)},

            //VIP
            {HudType.VIPPanel, new HudData(HudLevelType.Middle,true)},

            //创建房间1
            {HudType.winCreateRoom_v1, new HudData(HudLevelType.NestPanel,true)},

            //主菜单
            {HudType.WinMainMenu, new HudData(HudLevelType.MainMenu,true)},

            //邀请好友进入队伍
            {HudType.WinInviteFriend,new HudData(HudLevelType.PopPanel,false)},

            //系统设置
            {HudType.WinSystemSet,new HudData(HudLevelType.PopPanel,true)},

            //匹配面板
            {HudType.WinMatch,new HudData(HudLevelType.PopPanel,false)},

            //聊天
            {HudType.winAllChat,new HudData(HudLevelType.PopPanel,false)},

            //查看其他人的个人信息
            {HudType.OtherPlayerInfo,new HudData(HudLevelType.PopPanel,false)},

            //新的商店
            {HudType.NewWinShop, new HudData(HudLevelType.NestPanel,true)},

            //新的仓库
            {HudType.NewWinWarehouse, new HudData(HudLevelType.NestPanel,true)},

            //新的福利面板
            {HudType.winActivityNew,new HudData(HudLevelType.PopPanel,true)},

            //战场信息
            {HudType.winFightUIManage,new HudData(HudLevelType.Middle,true)},

            //帮助界面
            {HudType.winGuideHelp,new HudData(HudLevelType.PopPanel,false)},

            //新的联赛界面
            {HudType.WinQualifying, new HudData(HudLevelType.NestPanel,true)},

            //新的仓库上架弹窗
            {HudType.WinWarehousePop, new HudData(HudLevelType.Middle,false)},

            //vip特权
            {HudType.winVip, new HudData(HudLevelType.PopPanel,true)},

            //金币兑换
            {HudType.WinExchangeGoldPanel, new HudData(HudLevelType.PopPanel,true)},

            //联赛好友邀请弹窗
            {HudType.WinFriendInviteQua, new HudData(HudLevelType.PopPanel,false)},

            //比武好友邀请弹窗
            {HudType.WinFriendInviteBattle, new HudData(HudLevelType.PopPanel,false)},

            //联赛匹配面板
            {HudType.WinQualifyingMatchingPanel, new HudData(HudLevelType.PopPanel,false)},

            //联赛匹配Vs面板
            {HudType.WinQualifyingMatchVSPanel, new HudData(HudLevelType.PopPanel,false)},

            //VIP升级弹窗
            {HudType.WinVipLevelUp, new HudData(HudLevelType.Tips,true)},

            //新的武器抽奖
            {HudType.WinLuckRangePanel,new HudData(HudLevelType.NestPanel,true)},

            //新扭蛋机 
            {HudType.WinGashapon, new HudData(HudLevelType.NestPanel,true)},

            //多玩法说明界面
            {HudType.WinRulesPanel,new HudData(HudLevelType.Middle,true) },

            //匹配房间内聊天框
            {HudType.WinRoomMembersChat, new HudData(HudLevelType.PopPanel,false) },

            //福利中邮件大图弹窗
            {HudType.WinActivityPicsPop, new HudData(HudLevelType.Tips,true) },

            //新手引导界面
            {HudType.winGuideAimPoint, new HudData(HudLevelType.PopPanel,false)},
            {HudType.winGuideFire, new HudData(HudLevelType.PopPanel,false)},
            {HudType.winGuideMove, new HudData(HudLevelType.PopPanel,false)},
            {HudType.winGuideMoveByFire, new HudData(HudLevelType.PopPanel,false)},
            {HudType.winGuideMoveLookAt, new HudData(HudLevelType.PopPanel,false)},
            {HudType.WinSelectFireTypePanel,new HudData(HudLevelType.PopPanel,false)},

            //游戏内界面
            {HudType.winSetgame,new HudData(HudLevelType.PopPanel,true)},
            {HudType.winFightSetting,new HudData(HudLevelType.PopPanel,true)},

            //新手引导界面vr专用
            {HudType.winGuideMoveLookAt_VR, new HudData(HudLevelType.PopPanel,false)},
            {HudType.winGuideMove_VR, new HudData(HudLevelType.PopPanel,false)},
            {HudType.winGuideFire_VR, new HudData(HudLevelType.PopPanel,false)},
            {HudType.winGuideAimPoint_VR, new HudData(HudLevelType.PopPanel,false)},
            {HudType.winCustomUI, new HudData(HudLevelType.PopPanel,true)},

            //战斗准备界面
            {HudType.winFightReadyPanel, new HudData(HudLevelType.PopPanel,true)},

            //创建-联赛组队
            {HudType.WinCreateQualifyingTeam, new HudData(HudLevelType.PopPanel,false)},

            //联赛组队进度条
            {HudType.Win05Landing, new HudData(HudLevelType.PopPanel,true)},

            //vs技师 搜索战队
            {HudType.WinSearchFightTeam, new HudData(HudLevelType.PopPanel,true)},
            //邀请队友列表
            {HudType.WinInviteTeam, new HudData(HudLevelType.PopPanel,false)},

            //激活码
            {HudType.winActivationcode, new HudData(HudLevelType.PopPanel,true)},

            //黑市界面
            {HudType.WinBlackMarket, new HudData(HudLevelType.PopPanel,true)},

            //头像服饰
            {HudType.WinHeadPortrait, new HudData(HudLevelType.PopPanel,true)},

            //黑市VS界面
            {HudType.WinTQualifyingMatchVSPanel, new HudData(HudLevelType.PopPanel,true)}, 
          
            //邮箱
            {HudType.winMail, new HudData(HudLevelType.NestPanel,true)},
            
            //VR设置
            {HudType.WinSettingVR, new HudData(HudLevelType.PopPanel,true)},

            //VR陌镜设置
             {HudType.WinSettingVRMoJing, new HudData(HudLevelType.PopPanel,true)},

            {HudType.winFriend, new HudData(HudLevelType.NestPanel,true)},

            //演武场引导对话框
            {HudType.winGuideTalkByPlot,new HudData(HudLevelType.PopPanel,false)},

            //演武场引导进度
            {HudType.winGuideStepInfo,new HudData(HudLevelType.PopPanel,false)},

            {HudType.winGBSelectModel,new HudData(HudLevelType.PopPanel,false)},

            //任务弹窗
            {HudType.winGuideTask,new HudData(HudLevelType.PopPanel,false)},

            //鼠标引导点击界面
            {HudType.WinGuideMask,new HudData(HudLevelType.PopPanel,false)},

            //引导调整视角
            {HudType.WinGuideTurnTo,new HudData(HudLevelType.PopPanel,false)},

            //大地图结算引导界面
            {HudType.WinGuideByFightEnd,new HudData(HudLevelType.PopPanel,false)},

            //引导尖塔
            {HudType.WinGuideSetting,new HudData(HudLevelType.PopPanel,false)},

            //全屏点击面板
            {HudType.WinGuideAutoMask, new HudData(HudLevelType.PopPanel,false)},

            //旗帜
            {HudType.winFlag, new HudData(HudLevelType.PopPanel,true)},

            //电竞界面
            {HudType.WinESChallenge, new HudData(HudLevelType.NestPanel,true)},

            //公会界面
            {HudType.WinGuild, new HudData(HudLevelType.NestPanel,true)},

            //上报信息
            {HudType.WinESReport, new HudData(HudLevelType.NestPanel,true)},

            //战队联赛自由组队
            {HudType.WinTeamQManager, new HudData(HudLevelType.PopPanel,true)},

            //战队联赛匹配面板
            {HudType.WinTeamQMatchPanel, new HudData(HudLevelType.PopPanel,false)},

            //聊天——战队房
            {HudType.WinTeamRoomMembersChat, new HudData(HudLevelType.PopPanel,true)},

            {HudType.WinNewChat, new HudData(HudLevelType.PopPanel,true)},

            //电竞赛事
            {HudType.WinESports, new HudData(HudLevelType.NestPanel,true)},

            //电竞赛事规则
            {HudType.WinESRule, new HudData(HudLevelType.PopPanel,true)},

            //电竞转换道具
            {HudType.WinESConvertItem, new HudData(HudLevelType.PopPanel,true)},

            //兑换积分界面
            {HudType.WinESExchange, new HudData(HudLevelType.PopPanel,true)},

            //战斗前弹窗
            {HudType.FightBefore, new HudData(HudLevelType.NestPanel,true)},

            //游戏内设置
            {HudType.WinSetting, new HudData(HudLevelType.PopPanel,true)},

            //新手任务界面
            {HudType.WinSingleMission, new HudData(HudLevelType.NestPanel,true)},

            //赛事购买积分
            {HudType.winBuyESScore, new HudData(HudLevelType.PopPanel,true)},

            //赛事积分排行
            {HudType.WinESRangking, new HudData(HudLevelType.PopPanel,true)},

            //赛事积分结算——有奖励
            {HudType.WinESResultHasReward, new HudData(HudLevelType.PopPanel,true)},

            //赛事积分结算——没有奖励
            {HudType.WinESResultNoReward, new HudData(HudLevelType.PopPanel,true)},

            {HudType.WinQuickMatch, new HudData(HudLevelType.PopPanel,true)},

            //赛事Top提示
            {HudType.WinESTopTip, new HudData(HudLevelType.PopPanel,true)},

            //大地图准备界面
            {HudType.WinUAV, new HudData(HudLevelType.NestPanel,true)},

            //多人Pve界面
            {HudType.WinMultiPve, new HudData(HudLevelType.NestPanel,true)},

            //多人Pve——聊天
            {HudType.WinRaidTC, new HudData(HudLevelType.PopPanel,true)},

            //多人Pve——匹配界面
            {HudType.winCreateRoomRaid, new HudData(HudLevelType.NestPanel,true)},

            //多人Pve——队伍界面
            {HudType.WinRaidTeam, new HudData(HudLevelType.NestPanel,true)},

            //多人Pve——队伍界面——聊天
            {HudType.WinRaidRoomMembersChat, new HudData(HudLevelType.PopPanel,true)},

            //无人机——制作界面
            {HudType.winUavMakePanel, new HudData(HudLevelType.PopPanel,true)},

            //无人机——合成界面
            {HudType.winUavSynthesis, new HudData(HudLevelType.PopPanel,true)},

            //无人机——制作结果界面
            {HudType.winUavMakeResult, new HudData(HudLevelType.PopPanel,true)},

            //GVG引导弹窗
            {HudType.WinGuideUAVMask, new HudData(HudLevelType.PopPanel,true)},

            //Judge查询用户
            {HudType.WinJudgeSearch, new HudData(HudLevelType.Middle,true)},

            //GVG
            {HudType.WinGVG, new HudData(HudLevelType.NestPanel,true)},

            //GVG等待界面
            {HudType.winWaitRoomGvG, new HudData(HudLevelType.NestPanel,true)},

            //大Pve引导弹窗
            {HudType.WinGuideRaidMask, new HudData(HudLevelType.PopPanel,true)},

            //战队说明界面
            {HudType.WinGuildExplain, new HudData(HudLevelType.Middle,true)},

            //联赛总览界面
            {HudType.WinQulifyingRoot, new HudData(HudLevelType.Middle,true)},

            //充值抽卡
            {HudType.winRecharge, new HudData(HudLevelType.Middle,true)},

            //移动抽卡
            {HudType.WinSELMELIN, new HudData(HudLevelType.PopPanel,true)},

            //首充活动
            {HudType.WinFirstRecharge, new HudData(HudLevelType.PopPanel,true)},

            //老虎机
            {HudType.WinSlotMachine, new HudData(HudLevelType.PopPanel,true)},

            //Pve匹配
            {HudType.WinMatchPve, new HudData(HudLevelType.PopPanel,true)},

            //ES匹配界面
            {HudType.WinESMatch, new HudData(HudLevelType.PopPanel,true)},
        };
    }

    /// <summary>
    /// Built on first access; every later call returns the same table.
    /// </summary>
    public static HudDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HudDataManager();
            }
            return _instance;
        }
    }

    public Dictionary<HudType, HudData> HudLevlData
    {
        get { return _hudLevlData; }
    }
}

/// <summary>
/// Per-type settings: the level that groups windows so each level has one current window, and the
/// link flag given at construction. The fields are public and mutable, and the table shares these
/// instances.
/// </summary>
public class HudData
{
    public HudLevelType HudLevelType;
    public bool AddLink;

    public HudData(HudLevelType hudLevelType, bool addLink)
    {
        HudLevelType = hudLevelType;
        AddLink = addLink;
    }
}
/// <summary>
/// Singleton that opens and closes HudBase windows by type. For each level it keeps the loaded
/// instances (_allHuds), the one current window (_curOpenHuds) and a back stack of displaced types
/// (_hasOpenedHudTypes).
/// </summary>
public class HudManager
{
    private static HudManager _instance;
    /// <summary>
    /// Cache of opened instances, grouped by their own HudLevelType. GetHud searches it, and
    /// Destroy-type windows leave it when they close, so their next open loads a fresh prefab.
    /// </summary>
    private Dictionary<HudLevelType, List<HudBase>> _allHuds = new Dictionary<HudLevelType, List<HudBase>>();
    /// <summary>
    /// Back stack per level: the last element is the type that a linked close reopens. OpenHud
    /// removes a type before adding it, so each type appears at most once.
    /// </summary>
    private Dictionary<HudLevelType, List<HudType>> _hasOpenedHudTypes = new Dictionary<HudLevelType, List<HudType>>();
    /// <summary>
    /// Current window per level, or null. Init seeds a key for every level except None, so indexing
    /// with None throws KeyNotFoundException.
    /// </summary>
    private Dictionary<HudLevelType, HudBase> _curOpenHuds = new Dictionary<HudLevelType, HudBase>();
    private HudBase _mainMenuHud;
    /// <summary>
    /// Most recently opened window; CloseHud does not reset it.
    /// </summary>
    private HudBase _curOpenHud;

    /// <summary>
    /// 加载引导下一条指令时，锁住界面，防止玩家手动点击其他功能
    /// </summary>
    public bool BanOpenHud = false;

    /// <summary>
    /// Called at the start of every CloseHud, before the current-window check, so it fires even
    /// when nothing gets closed. A null hud is reported as WindowID_Invaild.
    /// </summary>
    [NonSerialized]
    public Callback<HudType> onCloseHud;

    /// <summary>
    /// String-keyed texture cache. ClearLoadTextures destroys every non-null entry and replaces the
    /// dictionary.
    /// </summary>
    public Dictionary<string, Texture2D> LoadTextures = new Dictionary<string, Texture2D>();

    public HudManager()
    {
        // Seeds the per-level dictionaries before any open, because OpenHud and CloseHud index
        // them without checking for the key.
        Init();
    }

    /// <summary>
    /// Created on first access, so Init runs once for the shared instance.
    /// </summary>
    public static HudManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HudManager();
            }
            return _instance;
        }

    }

    public Dictionary<HudLevelType, List<HudBase>> AllHuds
    {
        get { return _allHuds; }
    }

    public HudBase MainMenuHud
    {
        get { return _mainMenuHud; }
        set { _mainMenuHud = value; }
    }

    public Dictionary<HudLevelType, List<HudType>> HasOpenedHudTypes
    {
        get { return _hasOpenedHudTypes; }
    }

    public Dictionary<HudLevelType, HudBase> CurOpenHuds
    {
        get { return _curOpenHuds; }
    }

    public HudBase CurOpenHud
    {
        get { return _curOpenHud; }
    }



    /// <summary>
    /// Enum.GetValues visits every HudLevelType, and each one except None gets an empty back stack
    /// and a null current window. _allHuds is not seeded here; AddHud creates its lists on demand.
    /// </summary>
    private void Init()
    {
        _hasOpenedHudTypes = new Dictionary<HudLevelType, List<HudType>>();

        foreach (HudLevelType hudLevelType in Enum.GetValues(typeof(HudLevelType)))
        {
            if (hudLevelType != HudLevelType.None)
            {
                _hasOpenedHudTypes.Add(hudLevelType, new List<HudType>());
                _curOpenHuds.Add(hudLevelType, null);
            }
        }
    }




    /// <summary>
    /// Shows the window for hudType on its level. With forceLink, a different window already
    /// current on that level is closed, and if its AddLink is set its type is pushed onto the
    /// level's back stack; both windows then skip animation. For example, with A current on
    /// NestPanel, OpenHud(B) moves A's type to the end of the stack, closes A and makes B current.
    /// With loadType Loader, a type that has no cached instance is instantiated from
    /// Resources/Hud/&lt;type name&gt;.
    /// </summary>
    public void OpenHud(HudType hudType, HudLoadType loadType = HudLoadType.Loader, bool forceLink = true, bool forceStopAnim = false)
    {
        // While BanOpenHud is set, only NestPanel windows are blocked; windows on other levels
        // still open. The indexer throws for a type missing from HudDataManager's table.
        if (BanOpenHud && HudDataManager.Instance.HudLevlData[hudType].HudLevelType == HudLevelType.NestPanel)
        {
            return;
        }

        HudBase hudBase = GetHud(hudType);

        HudLevelType level = HudDataManager.Instance.HudLevlData[hudType].HudLevelType;

        // Reopening the window that is already current on its level does nothing: no events are
        // broadcast and the back stack is left untouched.
        if (null != _curOpenHuds[level] && _curOpenHuds[level].HudType == hudType)
        {
            return;
        }

        if (null == hudBase && loadType == HudLoadType.Loader)
        {
            // The prefab name must equal the enum name; for example, HudType.winStore loads
            // Resources/Hud/winStore.
            GameObject hud = (GameObject)GameObject.Instantiate(Resources.Load("Hud/" + hudType.ToString()));

            if (null == hud)
            {
                return;
            }

            hudBase = hud.GetComponent<HudBase>();
            // Init runs only on this first load; a cached instance found by GetHud is reused
            // without it.
            hudBase.Init();
        }

        bool useCloseAnim = false;

        HudLevelType hudLevelType = HudDataManager.Instance.HudLevlData[hudType].HudLevelType;


        // CloseHud passes forceLink false when it reopens the previous window, so that path
        // neither pushes nor closes anything here.
        if (forceLink && null != _curOpenHuds[hudLevelType] && _curOpenHuds[hudLevelType].HudType != hudType)
        {
            // Removing the type before adding it keeps each type at most once in the stack and
            // moves it to the end, which is the position a later linked close pops first.
            if (_hasOpenedHudTypes[hudLevelType].Contains(_curOpenHuds[hudLevelType].HudType))
            {
                _hasOpenedHudTypes[hudLevelType].Remove(_curOpenHuds[hudLevelType].HudType);
            }

            // AddLink is read from the HudBase instance. A window whose AddLink is false is closed
            // without being remembered, so a later linked close steps back past it.
            if (_curOpenHuds[hudLevelType].AddLink)
            {
                _hasOpenedHudTypes[hudLevelType].Add(_curOpenHuds[hudLevelType].HudType);
            }

            // forceLink false stops this close from popping the back stack and reopening a window;
            // forceStopAnim true closes it without animation.
            CloseHud(_curOpenHuds[hudLevelType].HudType, false, true);
            useCloseAnim = true;
        }

        // When a window has just been replaced, the new one also opens without animation.
        if (useCloseAnim && !forceStopAnim)
        {
            forceStopAnim = true;
        }

        // The order is open, cache, then reparent. AddHud must run before GetHud can find this
        // instance again, and HudRoot activates the window's GameObject under the shown root.
        hudBase.Open(forceStopAnim);
        AddHud(hudBase);
        HudRoot.Instance.OpenHud(hudBase);

        // This is keyed by the instance's own HudLevelType, while the checks above use the table's
        // level, so the two must agree for the one-per-level bookkeeping to hold.
        _curOpenHuds[hudBase.HudLevelType] = hudBase;
        _curOpenHud = hudBase;


        // OPEN_HUD is sent on every open. HAND_OPEN_HUD_OVER is sent only when forceLink is true,
        // so the automatic reopen from CloseHud does not send it.
        Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.OPEN_HUD.ToString(), hudBase.HudType);

        if (forceLink)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.HAND_OPEN_HUD_OVER.ToString(), hudBase.HudType);
        }
    }

    /// <summary>
    /// Public entry point: finds the cached instance by type. A type never opened, or already
    /// removed, gives null, which the overload reports to onCloseHud and answers with false.
    /// </summary>
    public bool CloseHud(HudType hudType, bool forceLink = true, bool forceStopAnim = false, bool clearHasHuds = false)
    {
        HudBase hudBase = GetHud(hudType);
        return CloseHud(hudBase, forceLink, forceStopAnim, clearHasHuds);
    }

    /// <summary>
    /// Closes hud only if it is the current window on its level, and returns whether it did. With
    /// forceLink and a non-empty back stack, it then pops the last type and reopens it. For
    /// example, after A and then B were opened on NestPanel, CloseHud(B) closes B and reopens A
    /// with forceLink false, so B is not pushed. clearHasHuds empties the stack first, so nothing
    /// is reopened.
    /// </summary>
    private bool CloseHud(HudBase hud, bool forceLink = true, bool forceStopAnim = false, bool clearHasHuds = false)
    {
        if (null == hud)
        {
            if (onCloseHud != null)
                onCloseHud(HudType.WindowID_Invaild);
            return false;
        }

        if (onCloseHud != null)
            onCloseHud(hud.HudType);

        // A window that is cached but not current is left as it is.
        if (_curOpenHuds[hud.HudLevelType] != hud)
        {
            return false;
        }

        if (clearHasHuds)
        {
            _hasOpenedHudTypes[hud.HudLevelType].Clear();
        }

        bool useLinkOpenLastHud = false;

        // Both windows in a step back skip animation, matching the forward replace in OpenHud.
        if (forceLink && _hasOpenedHudTypes[hud.HudLevelType].Count != 0)
        {
            useLinkOpenLastHud = true;

            if (!forceStopAnim)
            {
                forceStopAnim = true;
            }
        }

        _curOpenHuds[hud.HudLevelType].Close(forceStopAnim);

        // Destroy-type windows are dropped from the cache, so the next open of that type
        // instantiates a new prefab. Other types stay cached for reuse.
        if (hud.HudDestroyType == HudDestroyType.Destroy)
        {
            RemoveHud(_curOpenHuds[hud.HudLevelType]);
        }

        // This must be null before the reopen below, because OpenHud with forceLink false does not
        // close a current window itself.
        _curOpenHuds[hud.HudLevelType] = null;

        // Moves the window under the hidden root; HudRoot does not deactivate it.
        HudRoot.Instance.CloseHud(hud);


        Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.CLOSE_HUD.ToString(), hud.HudType);

        if (useLinkOpenLastHud)
        {
            // The last pushed type is popped before the reopen so it is not counted twice. OpenHud
            // is then called with forceLink false and forceStopAnim true.
            HudType type = _hasOpenedHudTypes[hud.HudLevelType][_hasOpenedHudTypes[hud.HudLevelType].Count - 1];
            _hasOpenedHudTypes[hud.HudLevelType].RemoveAt(_hasOpenedHudTypes[hud.HudLevelType].Count - 1);
            OpenHud(type, HudLoadType.Loader, false, true);
        }

        // HAND_CLOSE_HUD_OVER goes out after the reopen, so listeners see the restored window
        // already current.
        if (forceLink)
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(MSG_HUD.HAND_CLOSE_HUD_OVER.ToString(), hud.HudType);
        }
        return true;
    }

    /// <summary>
    /// Linear search over every level's cache that returns the first instance whose HudType
    /// matches, or null when none is cached.
    /// </summary>
    public HudBase GetHud(HudType hudType)
    {
        foreach (KeyValuePair<HudLevelType, List<HudBase>> huds in _allHuds)
        {
            foreach (HudBase hud in huds.Value)
            {
                if (hud.HudType == hudType)
                {
                    return hud;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Files the instance under its own level, creating the dictionary or list when it is missing.
    /// An instance already in the list is not added again, so repeated opens keep one entry.
    /// </summary>
    private void AddHud(HudBase hud)
    {
        if (null == hud)
        {
            return;
        }

        if (null == _allHuds)
        {
            _allHuds = new Dictionary<HudLevelType, List<HudBase>>();
        }
        if (!_allHuds.ContainsKey(hud.HudLevelType))
        {
            _allHuds.Add(hud.HudLevelType, new List<HudBase>());
        }
        if (null == _allHuds[hud.HudLevelType])
        {
            _allHuds[hud.HudLevelType] = new List<HudBase>();
        }

        if (!_allHuds[hud.HudLevelType].Contains(hud))
        {
            _allHuds[hud.HudLevelType].Add(hud);
        }

    }

    /// <summary>
    /// Removes, from the list for hud's level, the first entry with the same HudType; entries are
    /// matched by type, not by reference. The breaks stop after that one removal and after the
    /// single matching level.
    /// </summary>
    public void RemoveHud(HudBase hud)
    {
        if (null == hud)
        {
            return;
        }

        if (null == _allHuds)
        {
            _allHuds = new Dictionary<HudLevelType, List<HudBase>>();
        }

        foreach (KeyValuePair<HudLevelType, List<HudBase>> hudItem in _allHuds)
        {
            if (hudItem.Key == hud.HudLevelType)
            {
                for (int i = 0; i < hudItem.Value.Count; i++)
                {
                    if (hudItem.Value[i].HudType == hud.HudType)
                    {
                        hudItem.Value.Remove(hudItem.Value[i]);
                        break;
                    }
                }

                break;
            }
        }
    }

    /// <summary>
    /// Closes every cached window, clearing each level's back stack so that no close reopens
    /// another window. It then forgets all instances and destroys the loaded textures. Windows that
    /// are cached but not current make CloseHud return false and are only dropped from the cache.
    /// </summary>
    public void ClearHud()
    {
        // Windows are collected into a separate list first, because CloseHud can remove
        // Destroy-type windows from the _allHuds lists, and changing a list during foreach throws
        // InvalidOperationException.
        List<HudBase> closeHuds = new List<HudBase>();


        foreach (KeyValuePair<HudLevelType, List<HudBase>> HudItem in _allHuds)
        {
            if (null != HudItem.Value)
            {
                foreach (HudBase hud in HudItem.Value)
                {
                    if (null != hud)
                    {
                        closeHuds.Add(hud);
                    }
                }
            }
        }


        foreach (var item in closeHuds)
        {
            // forceLink true still sends HAND_CLOSE_HUD_OVER for each closed window; clearHasHuds
            // true empties the back stack so that no window is reopened.
            Instance.CloseHud(item.HudType, true, false, true);
        }


        // Instances are dropped from the cache here but are not destroyed.
        RemoveAllHuds();
        ClearLoadTextures();
    }

    /// <summary>
    /// Destroys every non-null texture, then swaps in a new dictionary instead of clearing the old
    /// one.
    /// </summary>
    private void ClearLoadTextures()
    {
        foreach (Texture2D texture2D in LoadTextures.Values)
        {
            if (null != texture2D)
            {
                GameObject.Destroy(texture2D);
            }
        }

        LoadTextures = new Dictionary<string, Texture2D>();
    }

    public void RemoveAllHuds()
    {
        _allHuds.Clear();
    }

    /// <summary>
    /// Empties one level's back stack. None has no key, so passing it throws KeyNotFoundException.
    /// </summary>
    public void ClearHasHuds(HudLevelType levelType)
    {
        _hasOpenedHudTypes[levelType].Clear();
    }

    /// <summary>
    ///  linkAddr 为传入的字符串用"|"做为分割符 第一个为HudType 其他添加的参数
    /// </summary>
    public void GoTo(string linkAddr, Callback callback)
    {

        if ((linkAddr.Contains("http") || linkAddr.Contains("www."))) { Application.OpenURL(linkAddr); }

        else
        {

            // For example, "winStore|2" splits into ["winStore", "2"]. The first part picks the
            // HudType, and the whole array, type name included, is passed to the window's
            // BaseWin.GoTo.
            string[] linkStrs = linkAddr.Split('|');

            if (null == linkStrs || linkStrs.Length == 0) { return; }

            // The name must match a HudType exactly, including case. With no match nothing opens
            // and callback is not invoked.
            foreach (HudType hudType in Enum.GetValues(typeof(HudType)))
            {
                if (hudType.ToString() == linkStrs[0])
                {
                    if (callback != null)
                    {
                        // callback runs before the window is opened.
                        callback();
                    }

                    Instance.OpenHud(hudType);

                    // GetHud is needed because OpenHud returns nothing. If BaseWin is null, the
                    // extra parts are ignored.
                    HudBase hud = Instance.GetHud(hudType);
                    if (null != hud && null != hud.BaseWin)
                    {
                        hud.BaseWin.GoTo(linkStrs);
                    }

                    break;
                }
            }
        }

    }




}
