/*
 * Holds one player's profile, currencies, battle statistics, privacy settings, feature switches
 * and ad counters as public mutable fields, with no behaviour beyond construction. Other code
 * reads and writes these fields directly: the stats window indexes MyGameInfo by game mode, and
 * the settings window flips isAddFriend and isReceiveInvite and sends them to the server. The
 * constructor creates every collection and gives the strings and flags their defaults, so a new
 * instance can be read without null checks on those members.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家基础数据
/// </summary>
public class BasePlayerInfo
{
    // 玩家ID
    public int playerID;

    // 玩家名字
    public string playerName;

    // 玩家称号
    public string userTitle;

    // 玩家当前等级
    public int level;

    // 玩家转生等级
    public int changelevel;

    // vip等级
    public int vipLevel;

    // 胜利次数(匹配)
    public int matckWinCount;

    //军衔等级
    public int militaryRankCount;

    // 总场次
    public int fightCount;

    // 胜利场次
    public int fightWinCount;

    // 击杀数量
    public int kill;

    // 步枪手数量
    public int rifleman;

    // 死亡次数
    public int berifleman;

    // 被点赞次数
    public int bePraiseCount;

    public int beKickToBlack;

    // 阵地攻守胜场
    public int holdingAttack;

    // 死亡数量
    public int dead;

    //计算得分数据
    public int score;

    // 金币
    public int gameGold;

    // 钻石
    public int gameIngot;

    // 经验值
    public int exp;

    //游戏开始前的经验值(用于显示经验提示)
    public int fightBeforeExp;

    //游戏开始前的等级
    public int fightBeforeLv;

    //转生经验
    public int changeexp;

    // 个人荣誉
    public int honor;

    // 性别
    public int sex;

    // 体力
    public int power;

    //电池计时
    public int powerCD;

    //头像id
    public int modelId;

    // 已解锁地图
    public string allHasMapsId;

    //紫色枪匹配攻守次数
    public int GunGroupFourTime;

    //橙色枪匹配攻守次数
    public int GunGroupFiveTime;

    //红色枪匹配攻守次数
    public int GunGroupSixTime;

    //黑色枪匹配攻守次数
    public int GunGroupSevenTime;

    public bool UnlockGunGroupThree;

    public bool UnlockGunGroupFour;

    public bool UnlockGunGroupFive;

    public bool UnlockGunGroupSix;

    public bool UnlockGunGroupSeven;

    public DataRoom roomInfo { get; set; }

    //最大装备枪支数目
    public int canHasGunMaxCount;

    //最大装备碎片数目
    public int canHasDebrisMaxCount;

    //最大装备道具数目
    public int canHasPropsMaxCount;

    public int maxPower;//体力上限

    public int buyPowerCountRemain;//体力购买次数,购买一次重置

    public long eSportCoin;//电竞币

    public int fightTeamId;//战队ID

    public string fightTeamName;//战队名称

    public bool isAddFriend;//加好友设置

    public bool isReceiveMessage;//是否接收消息

    public bool isReceiveInvite;//是否接收房间邀请

    public int TotalDiamond;//总钻石数，包含月卡与赠送的钻石

    public int DiamondExp;//总钻石经验

    public int MonthCardTime;//月卡时长

    public int HalfYearCardTime;

    public bool ForverCard;//是否购买永久自动回避卡

    public bool isSetShoot;//是否设置过射击按钮状态

    public System.Collections.Generic.List<int> skiners;//拥有皮肤皮肤集合

    public int skinner;//当前皮肤

    public int ClickGoldId;//点击能获得的金币类型

    public int ClickGoldCount;// 点击商店免费获取可获得金币的次数

    public int ClickDiamondCount;//点击商店免费获取可获得钻石的次数

    public bool activeVR;//玩家是否个性化启动VR

    public bool enableVR;//手机是否支持VR模式

    public int icon;

    public int JudgeLock;//评价冻结，1表示已冻结，0表示没冻结

    public int ISJudge;//是否属于被评价对象

    /// <summary>
    /// Keyed by (int)GameMode. The stats window indexes this dictionary directly with GameMode.PVP
    /// and GameMode.Guide, and an absent key throws KeyNotFoundException. The constructor creates
    /// it empty, so both entries have to be added before that window opens.
    /// </summary>
    public Dictionary<int, PlayerGameInfo> MyGameInfo;//游戏记录数据

    public QualifyingPersonData QualifyingPersonData;

    public int CountryFlagId;//国家旗帜ID

    public int CountryTimes;//当前获得国家旗帜次数

    public int CountryPrice;//换国旗费用

    public int ISopenShare;//是否开启了分享系统，1为开启，0为关闭

    public int ISOtheropenShare;//是否开启了其它地方的分享系统，1是开起，0是关闭

    public int IsOpenAdvertisingByReport;//是否开启了战报广告功能，1是开起，0是关闭

    public int AdvertisingType;//战报广告类别 0为原来的，1为广告视频，2是红包视频

    public int AdVideoON_OFF;//是否播放其他任务的视频或红包视频

    public int AdVideoType;//播放视频的类型,1为刷新，将AdvertisingType重新赋值，2，开关控制

    public int ShowParachuteGuideIcon;//显示空投解锁界面的视频入口,打开后一直播放视频(一键空投解锁)

    public int AdVideoByFreeDiamonType;//是否播放获取钻石视频，0为原来的(点击钻石图标获取钻石)，1为视频

    public int AdVideoByRechargeUI;//是否播放充值界面的视频，

    public int PvpRecruit;//1v1入口

    public int QualifyingRecruit;//竞赛模式入口

    public int PopupVideo;//弹窗视频

    public int RedPacketByKill;//击杀红包功能

    public int SkipByLoginBtn;//登录界面跳过按钮

    public int ShowAdvanced;//每日优选按钮

    public bool IsShowVipIcon;//主界面是否显示vip图标

    public int IsShow18_add;//是否属于十二岁以下玩家，为1展示，为0，不展示

    public int curVipleve;//记录当前Vip等级

    /// <summary>
    /// Keyed by AdType values cast to int. The constructor seeds six keys with zero, so those keys
    /// can be read or incremented in place without a ContainsKey check.
    /// </summary>
    public Dictionary<int, int> adData;

    /// <summary>
    /// Uses the same six AdType keys as adData, each starting at zero, so the two dictionaries can
    /// be looked up with the same key.
    /// </summary>
    public Dictionary<int, int> adDataLeftTime;//广告视频剩余时间

    public int RedPacketMaxNum;//红包最大金额

    public int RedPacketSaveNum;//存储红包数

    public int RedPacketGetNum;//获得红包数

    public int RedPacketCurNum;//当前红包数

    /// <summary>
    /// Strings start as string.Empty rather than null, so they can be concatenated or shown
    /// straight away. maxPower starts at 100. The three privacy flags start true, which matches the
    /// 1,1,1 that the settings window's reset sends to the server.
    /// </summary>
    public BasePlayerInfo()
    {
        MyGameInfo = new Dictionary<int, PlayerGameInfo>();
        QualifyingPersonData = new QualifyingPersonData();
        playerName = string.Empty;
        userTitle = string.Empty;
        maxPower = 100;
        fightTeamName = string.Empty;
        isAddFriend = true;
        isReceiveMessage = true;
        isReceiveInvite = true;
        skiners = new System.Collections.Generic.List<int>();
        // The current skin comes from a static default while skiners starts empty, so at
        // construction the current skin is not necessarily in the owned list.
        skinner = SkinerStaticData.defaultSkinnerID;
        CountryFlagId = CountryFlagStatic.defaultCountryFlagId;
        // Any AdType that is not listed here has no entry, and indexing with it throws until it is
        // added.
        adData = new Dictionary<int, int>() { 
            { (int)AdType.GetGifts, 0 },
            { (int)AdType.NumberofPlaybacks, 0 },
            { (int)AdType.WarReport, 0 },
            { (int)AdType.Shop, 0 },
            { (int)AdType.Gift, 0 },
            { (int)AdType.FreeDiamonds, 0 }
        };
        adDataLeftTime = new Dictionary<int, int>() { 
            { (int)AdType.GetGifts, 0 },
            { (int)AdType.NumberofPlaybacks, 0 },
            { (int)AdType.WarReport, 0 },
            { (int)AdType.Shop, 0 },
            { (int)AdType.Gift, 0 },
            { (int)AdType.FreeDiamonds, 0 }
        };
    }
}
