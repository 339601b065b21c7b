public enum LoadMsg
{
    None = 0,
    Abort,
    StartDownLoad,
    EndDownLoad,
    EndDownLoadAddress,
    StartLoad,
    StartMultiLoad,
    EndLoad,
    ShowServerAndBtn,
}
/// <summary>
/// Sent as a byte. 1 is not assigned between Default (0) and SqlLobby (2).
/// </summary>
public enum LobbyType : byte
{
    /// <summary>
    /// Standard lobby, keeps list of rooms. Room list is sent to clients in lobby. (Use this for MM_Classic too.)
    /// <para>In Classic mode rooms per lobby are limited to 8k.
    /// This limit is actually a houristic. Name length and string value of custom room properties might lower or increase that number</para>
    /// </summary>
    Default = 0,

    /// <summary>
    /// Matchmakers (MM_ExpectedUsers and MM_RandomMatching) only work on this lobby.
    /// </summary>
    SqlLobby = 2,

    /// <summary>
    /// Matchmakers (MM_ExpectedUsers and MM_RandomMatching) only work on this lobby. On this lobby you will get Async Random Join (if ErrorCode.NoRandomMatchFound).
    /// </summary>
    AsyncRandomLobby = 3,
}
/// <summary>
/// Ids start at 7000 and end at 7010 with NOTIFY_FRIEND_INVITE. MSG_INVITE_FRIEND starts at 7100,
/// so as raw ints the two ranges stay apart while no more than 89 members are added here.
/// </summary>
public enum MATCHING_MSG
{
    /// <summary>
    /// 匹配请求成功
    /// </summary>
    MATCHING_OPERATE_SUCCESS = 7000,

    /// <summary>
    /// 匹配请求失败
    /// </summary>
    MATCHING_OPERATE_FAILED,

    /// <summary>
    /// 取消匹配成功
    /// </summary>                     
    MATCHING_CANCLE_OPERATE_SUCCESS,

    /// <summary>
    /// 取消匹配失败
    /// </summary>
    MATCHING_CANCLE_OPERATE_FAILED,

    /// <summary>
    /// 组队开始游戏成功
    /// </summary>
    GROUP_START_GAME_OPERATE_SUCCESS,

    /// <summary>
    /// 组队开始游戏失败
    /// </summary>
    GROUP_START_GAME_OPERATE_FAILED,

    /// <summary>
    /// 取消组队开始游戏成功
    /// </summary>
    GROUP_START_GAME_CANCLE_OPERATE_SUCCESS,

    /// <summary>
    /// 取消组队开始游戏失败
    /// </summary>
    GROUP_START_GAME_CANCLE_OPERATE_FAILED,

    /// <summary>
    /// 切换乱斗模式返回结果
    /// </summary>
    CHANGE_FIGHT_MATCH_MODE_RESULT,

    /// <summary>
    /// 通知玩家启动进入战斗流程 PLAYER
    /// </summary>
    NOTIFY_REQ_ENTER_FIGHT,

    /// <summary>
    /// 通知好友邀请对方加入队伍 FRIEND  // p.s: GROUPID == FRIEND_GROUPID
    /// </summary>
    NOTIFY_FRIEND_INVITE,
}
/// <summary>
/// GUIDE_HANDLE_END is 0, so the default value is the unlocked state in which the player can act
/// freely.
/// </summary>
public enum MSG_GUIDE_STATE
{
    /// <summary>
    /// 引导结束，可以自由操作
    /// </summary>
    GUIDE_HANDLE_END = 0,
    /// <summary>
    /// 检查天赋技能时，引导播放中，进行锁定
    /// </summary>
    GUIDE_HANDLE_RUNING,
    /// <summary>
    /// 向服务器提取开启引导功能
    /// </summary>
    GUIDE_HANDLE_STAR,
    /// <summary>
    /// 移动引导状态
    /// </summary>
    GUIDE_FIRE_BY_MOVE_STATE,
    /// <summary>
    /// 瞄准引导状态
    /// </summary>
    GUIDE_FIRE_BY_AIM_STATE,
    /// <summary>
    /// 引导步骤执行完成
    /// </summary>
    GUIDE_STEP_RUN_END,
    /// <summary>
    /// 切换镜头开关状态
    /// </summary>
    GUIDE_SIGHT_STATE_CHANGE,
    /// <summary>
    /// 切换远瞄开关状态
    /// </summary>
    GUIDE_SIGHT_STATE_CHANGE_OTHER,
    /// <summary>
    /// 快速选择特效
    /// </summary>
    GUIDE_QUICK_CHANGE_EFFECT,
    /// <summary>
    /// 换枪按钮特效
    /// </summary>
    GUIDE_CHANGE_GUN_EFFECT,
    /// <summary>
    /// 背包按钮中换枪特效
    /// </summary>
    GUIDE_BAG_EFFECT,
    /// <summary>
    /// 投掷物特效
    /// </summary>
    GUIDE_GRENADE_EFFECT,
    /// <summary>
    /// 投掷物点击提示特效
    /// </summary>
    GUIDE_GRENADE_CLICK_TIP,
}
public enum MSG_HUD
{
    /// <summary>
    /// hud层级界面打开的消息的回掉事件
    /// </summary>
    NEST_PANEL_OPEN_CALL_BACK = 0,
    /// <summary>
    /// hud层级界面关闭
    /// </summary>
    NEST_PANEL_CLOSE,
    /// <summary>
    /// 更新hud界面，传一个数据model,例如：var data = new UiModelUpdate<int>(NGUIAssetPath.Asset_NestHUDTriPanel, (int)TriNestType.MainMenu); Game.Dispatch(MSG_HUD.UPDATE_UI_MODEL, data);
    /// </summary>
    UPDATE_UI_MODEL,
    /// <summary>
    /// 打开hud界面，传参UiModelBase
    /// </summary>
    OPEN_HUD,
    /// <summary>
    /// 关闭hud界面，传参UiModelBase
    /// </summary>
    CLOSE_HUD,
    /// <summary>
    /// 快捷进入主菜单hud,传参UiModelBase
    /// </summary>
    OPEN_MAIN_MENU_HUD,
    /// <summary>
    /// 左上角panel返回按钮事件
    /// </summary>
    LEFT_TOP_PANEL_RETURN,
    //点击主菜单界面按钮触发更新按钮信息 notic:innerLogic上层来处理
    CLICK_MAIN_MENU_BUTTON,

    HAND_OPEN_HUD_OVER,//手动打开hud界面完成
    HAND_CLOSE_HUD_OVER,//手动关闭hud界面完成

    HUD_CHANGE_NEST_TITLE,//hud主界面更换title的text等

    OPEN_30_DAY_PANEL,//打开30天礼包页面

    /// <summary>
    /// This has the same name as MATCHING_MSG.NOTIFY_FRIEND_INVITE but is a separate member. It is
    /// 12 here and 7010 there, so the two never compare equal as raw ints.
    /// </summary>
    NOTIFY_FRIEND_INVITE,//通知好友邀请对方加入队伍 FRIEND  // p.s: GROUPID == FRIEND_GROUPID

    LEAVE_PHOTON_ROOM,

    GAME_OVER,

    UPDATE_HONOR_SHOP_DATA,
    UPDATE_QUALIFYING_RANK_DATA,
    UPDATE_HONOR_DATA,
    UPDATE_SHOP_DATA,
    UPDATE_SHOP_DAILY,//更新每日商店商品

    CLEAN_UP_SHOP_DAILY,//清理每日一件商品的任意次购买状态

    OPEN_ACTIVITY_PANEL,//打开活动面板

    VR_MODE_CHANGE,//VR模式改变
    VR_ENABLE,//启用or禁用VR模式
    BluetoothJoyConnected,//蓝牙摇杆发现设备回调
    BluetoothJoyNamesCallBack,//获取SDk的所有名字
    REFRESH_ESPORT_MATCH_INFOS,//刷新电竞赛程信息
    SHOW_ESPORT_RULE,//显示电竞规则页面
    RETURN_BACK,//通用的返回
    //小店相关
    OPEN_WINCREATEROOM,//--打开创建房间窗口
    CLOSE_WINCREATEROOM,//--关闭创建房间窗口
    OPEN_LOADINGPROGRESS,//--打开加载进度
    /// <summary>
    /// This is the last member, worth 32. Members are numbered by position from 0, so new messages
    /// added after it leave every existing value unchanged, while an insertion higher up shifts all
    /// values below it.
    /// </summary>
    SYSTEM_NOTICE,//系统提示
    QUALIFYING_ROOM,
    INVITE_FRIEND_TO_BATTLE,
}
/// <summary>
/// Ids run from 7100 to 7103, above the 7000 range of MATCHING_MSG. CHANGE_TEAMMATE_DATA (7103) and
/// CHANGE_TEAM_MEMBER_DATA (7100) are separate members even though their summaries match.
/// </summary>
public enum MSG_INVITE_FRIEND
{
    /// <summary>
    /// 改变队友数据
    /// </summary>
    CHANGE_TEAM_MEMBER_DATA = 7100,

    /// <summary>
    /// 移除队友数据
    /// </summary>
    REMOVE_TEAM_MEMBER_DATA,

    /// <summary>
    /// 改变好友数据
    /// </summary>
    CHANGE_FRIEND_DATA,

    /// <summary>
    /// 改变队友数据
    /// </summary>
    CHANGE_TEAMMATE_DATA,
}
public enum MSG_TASK
{
    /// <summary>
    /// 更新任务数据
    /// </summary>
    UPDATE_TASK_DATA = 0,

    /// <summary>
    /// 更新任务引导
    /// </summary>
    UPDATE_TASK_GUIDE = 1,

    /// <summary>
    /// 移除任务数据
    /// </summary>
    REMOVE_TASK_DATA = 2,
}
public enum MapItemType
{
    AlphaCollider= 1,//透明可穿透
    SupplyStation=2,//补给区
    FxCollider = 3,//特效触发
    Event=4,//路点(动画)事件触发
}
public enum MarqueeMsg
{
    Add = 0,
}
public enum MarqueeScene
{
    Normal = 0,//非战场场景
    Battle = 1,//战场场景
    None,
}
/// <summary>
/// Closed is 0, so a fresh MarqueeState starts closed.
/// </summary>
enum MarqueeState
{
    Closed,//关闭
    Opened,//打开
    Openning,//打开中
    Closing,//关闭中
}
enum MarqueeType
{
    None = 0,//无状态 占位
    Tips = 5,//玩家系统状态 5 实际预留前4个状态 界面显示不打断 注意顺序排列
    Chat = 6,//玩家聊天消息
    SysAnnouncement = 7,//系统公告
    ESSysAnnouncement = 8,//电竞系统公告
    Global,
}
public enum MatchmakingMode : byte
{
    /// <summary>
    /// Fills up rooms (oldest first) to get players together as fast as possible. Default.
    /// </summary>
    FillRoom = 0,

    /// <summary>
    /// Distributes players across available rooms sequentially but takes distribution of players into account (over-filling specific rooms).
    /// </summary>
    SerialMatching = 1,

    /// <summary>
    /// Joins a (fully) random room. Expected properties must match but aside from this, any available room might be selected.
    /// </summary>
    RandomMatching = 2
}
public enum MiNiTipsType
{
    /// <summary> 昵称字符串非法</summary>
    NAME_FAIL_STRING = 1,
    /// <summary> 昵称数值非法</summary>
    NAME_FAIL_NUMBER,
}
public enum MissionState
{
    MSNone = 0,
    MSBegin,
    MSPause,
    MSOver,
}
/// <summary>
/// The codes are strings, so they match by text and not by number. Two pairs share a value:
/// DepadCorss and BtnY are both "100", and DepadRight and BtnLB are both "102". A switch cannot
/// list both members of a pair as case labels, and a lookup by code cannot tell them apart.
/// </summary>
internal static class MoJingDesCode
{
    /// <summary>
    /// 魔镜左方向键
    /// </summary>
    public const string DepadLeft = "101";
    /// <summary>
    /// 魔镜上方向键
    /// </summary>
    public const string DepadCorss = "100";
    /// <summary>
    /// 魔镜右方向键
    /// </summary>
    public const string DepadRight = "102";

    /// <summary>
    /// 魔镜北方向键
    /// </summary>
    public const string DirUp = "19";
    /// <summary>
    /// 魔镜南方向键
    /// </summary>
    public const string DirDown = "20";
    /// <summary>
    /// 魔镜西方向键
    /// </summary>
    public const string DirLeft = "21";
    /// <summary>
    /// 魔镜东方向键
    /// </summary>
    public const string DirRight = "22";
    /// <summary>
    /// 魔镜中方向键
    /// </summary>
    public const string DirCenter = "23";
    /// <summary>
    /// 魔镜东北方向键
    /// </summary>
    public const string DirRightUp = "31";
    /// <summary>
    /// 魔镜东南方向键
    /// </summary>
    public const string DirRightDown = "32";
    /// <summary>
    /// 魔镜西北方向键
    /// </summary>
    public const string DirLeftUp = "33";
    /// <summary>
    /// 魔镜西南方向键
    /// </summary>
    public const string DirLeftDown = "34";

    /// <summary>
    /// 魔镜A键
    /// </summary>
    public const string BtnA = "96";
    /// <summary>
    /// 魔镜B键
    /// </summary>
    public const string BtnB = "97";
    /// <summary>
    /// 魔镜X键
    /// </summary>
    public const string BtnX = "99";
    /// <summary>
    /// 魔镜Y键
    /// </summary>
    public const string BtnY = "100";
    /// <summary>
    /// 魔镜R1键
    /// </summary>
    public const string BtnRB = "103";
    /// <summary>
    /// 魔镜R2键 右扳机
    /// </summary>
    public const string BtnRT = "105";
    /// <summary>
    /// 魔镜L1键
    /// </summary>
    public const string BtnLB = "102";
    /// <summary>
    /// 魔镜L2键 左扳机
    /// </summary>
    public const string BtnLT = "104";
    /// <summary>
    /// 魔镜OK键
    /// </summary>
    public const string BtnOKMoJing = "200";
    /// <summary>
    /// 魔镜返回键
    /// </summary>
    public const string BtnCancelMoJing = "201";
}
/// <summary>
/// There is no member 0, so the default value names no monster type.
/// </summary>
public enum MonsterType
{
    /// <summary> Boss </summary>
    Boss = 1,
    /// <summary> 精英怪 </summary>
    Elite = 2,
    /// <summary> 小兵 </summary>
    Soldier = 3,
    /// <summary> 人质</summary>
    Hostage = 4,
    NPC,
}
public enum MoveMode : byte
{
    Free = 0,
    Fixed = 1,
    /// <summary>
    /// None is 255, the largest byte value, which keeps it clear of modes numbered upward from 0.
    /// Because None is not 0, an unset MoveMode reads as Free.
    /// </summary>
    None = 255,
}
public enum MoveState
{
    Stop = 0,
    Moving = 1,
}
public enum MsgUpdateNotifityPoint
{
    /// <summary>
    /// 更新PlayerPref数据
    /// </summary>
    NotifityPointUpdatePlayerPrefType,
}
public enum MyEnConnectType
{
    /// <summary> 打开Facebook头像的链接 </summary>
    OPEN_WIN = 0,
    SOCIAL = 0,
    /// <summary>电子邮件连接 </summary>
    EMAIL = 1,
    /// <summary>BBS连接 </summary>
    HTTP_URL = 2,
    /// <summary>FACEBOOK论坛</summary>
    FACEBOOK_FUNS = 3,
    /// <summary>Facebook交流平台</summary>
    FACKBOOK_TALK = 4,
    /// <summary>Twitter链接 </summary>
    TWITTER = 5,
    /// <summary>ins链接 </summary>
    INSTA
}
public enum NSIdentifiers : ushort
{
    /// 没有特定行为
    NONE = 0, // 0 没有特定行为
}
/// <summary>
/// Reconnect is 1000, one below PlayerMsg.LevelUp (1001). A member added after it would take 1001
/// and equal LevelUp as a raw int.
/// </summary>
public enum NetMessage
{
    Reconnect = 1000,
}
public enum NetworkType
{
    /// <summary>
    /// 无连接
    /// </summary>
    None = 0,
    /// <summary>
    /// 2/3/4G
    /// </summary>
    MobileNetwork,
    /// <summary>
    /// wifi
    /// </summary>
    Wifi
}
public enum NoticeType
{
    /// <summary>
    /// 常规公告
    /// </summary>
    Normal = 1,
    /// <summary>
    /// 系统公告
    /// </summary>
    System = 2,
}
public enum NotifityPointType : int
{
    /// <summary>
    /// None is -1, so Task starts at 0 and every later member takes its value from its position.
    /// For example, Mail is 10, and inserting a member shifts every value after it.
    /// </summary>
    None = -1,
    Task = 0,
    Team,
    TeamManage,//队伍管理
    TeamCheckJoin,//队伍审批
    GrowTask,
    DailyTask,
    JiFenTask,
    DailyAndJiFenTask,
    Friend,
    FriendReq,
    Mail,
    MailSystem,
    MailService,
    Achieve,
    AchieveTask,
    WonderfulActivity,
    DailySigh,
    NewServeGift,
    ActivityReward,
    ActivityRewardGoods,
    ActivityRewardPic,
    ActivityRewardContext,
    S_Task,
    Daily05Sigh,
    ContinuousRecharge,
    BlackMarket,
    /// <summary> 组队小红点 </summary>
    JoinTeamTip,
    /// <summary>帮派小红点</summary>
    GuildChat,
    Twitch,
    Ware,
    Chat_Single,
    Chat_Friend,
    Chat_Strange,
    Uav,
    UavStrengthen,
    UavAdvanced,
    Luck,   //幸运抽
    RanageArmsLuck,   //枪城幸运抽
    SELMELIN,    //和包支付小红点
    SlotMachine,    //老虎机
    Continuity,     //晚9点礼包
    TeamAll,
    TaskAll,
}
public enum NpcNameType
{
    GoodMan = 1,
    BadMan = 2,
    Bot = 3
}
/// <summary>
/// Takes the same arguments as OnLoaderOneResource, plus a progress value for the asynchronous
/// form.
/// </summary>
public delegate void OnAyncLoaderOneResource(AssetType type, string name, UnityEngine.Object asset, float progress);
public delegate void OnLoaderOneResource(AssetType type, string name, UnityEngine.Object asset);
/// <summary>
/// These are plain choices, not flags. OnlyVelocity | OnlyAngularVelocity gives 1, which reads as
/// OnlyAngularVelocity, not All (2).
/// </summary>
public enum OnSerializeRigidBody
{
    OnlyVelocity = 0,

    OnlyAngularVelocity = 1,

    All = 2
}
/// <summary>
/// This is not a flags enum; the members are plain choices from 0 to 4. OnlyPosition (0) |
/// OnlyRotation (1) gives 1, which is OnlyRotation, not PositionAndRotation (3).
/// </summary>
public enum OnSerializeTransform
{
    OnlyPosition = 0,

    OnlyRotation = 1,

    OnlyScale = 2,

    PositionAndRotation = 3,

    All = 4
}
/// <summary>
/// Fixed is 0, so an unset OwnershipOption means fixed ownership.
/// </summary>
public enum OwnershipOption
{
    /// <summary>
    /// Ownership is fixed. Ownership requests will be denied.
    /// </summary>
    Fixed,

    /// <summary>
    /// Ownership can be taken by any other player at any time.
    /// </summary>
    Takeover,

    /// <summary>
    /// Ownership requests will be forwarded to the current owner. The owner must approve or decline the request. The OwnershipWasTransfered callback is called on the owner and requester.
    /// </summary>
    Request,
}
public enum PAOPAO_STATE
{
    NONE = 0,

    /// <summary>
    /// 默认
    /// </summary>
    DEFAULT,

    /// <summary>
    /// 好友
    /// </summary>
    FRIEND,

    /// <summary>
    /// 队伍
    /// </summary>
    PRE_CHAT
}
public enum PLAYER_DAMAGE_MSG
{
    MAIN_ROLE_DIE = 0,

    MAIN_ROLE_GAMEOVER
}
/// <summary>
/// Ids run from 18201 to 18203, and only PORTRAIT_UPDATE is pinned. The other two follow it by
/// position.
/// </summary>
public enum PORTRAIT_MSG
{
    /// <summary>
    /// 头像本身数据更新
    /// </summary>
    PORTRAIT_UPDATE = 18201,
    /// <summary>
    /// 解锁头像
    /// </summary>
    PORTRAIT_BUY,
    /// <summary>
    /// 佩戴/取消佩戴某个头像
    /// </summary>
    PORTRAIT_USE
}
public enum ParticleType
{
    None = 0,
    /// <summary> 主界面点击 </summary>
    Main_Click,
    /// <summary> 关闭主界面面板时的奖励宝箱 </summary>
    Task_Box,
    /// <summary> 点击界面的钻石 </summary>
    Diamond,
    /// <summary> 引导特效 </summary>
    Guide_Effect,
    Main,
}
public enum PhoneMessage
{
    Power,
    Wifior4G,
    AppHome,
    LoginSuccess,
    LoginFail,
    Pay
}
public enum PhonePlatformBattery
{
    NONE = 0,
    GetBatteryValue = 1,
    GetNetworkType = 2,
    GetMicrophoneValue = 3,
}
public enum PhotonLogLevel
{
    /// <summary>
    /// No logs...
    /// </summary>
    ErrorsOnly,

    /// <summary>
    /// Informational logs...
    /// </summary>
    Informational,

    /// <summary>
    /// Pretty much everything is logged. Use with care.
    /// </summary>
    Full
}
/// <summary>
/// Normal is 1, so an unset value of 0 is neither Normal nor DisConnnect.
/// </summary>
public enum PhotonNetState
{
    /// <summary>
    /// 正常
    /// </summary>
    Normal = 1,
    /// <summary>
    /// 失联
    /// </summary>
    DisConnnect,
}
/// <summary>
/// Lets you define which client in a room gets events (including property changes). Used in RaiseEvent and for properties of actors/players.
/// </summary>
/// <remarks>
/// Set these values in the inspector on a PhotonView or for networking calls like PhotonNetwork.RaiseEvent.
/// Taken from Photon's sources: "enum ReciverGroup" in Photon/Library/Photon/enums.cs (but the values are not named the same).
/// </remarks>
public enum PhotonTargets
{
    /// <summary>This will raise your event on all clients in the room. That includes the one who sent the event.</summary>
    All,

    /// <summary>This will raise the event only on other clients but not on the local one. Best used if the event was done by the local client already.</summary>
    Others,        // replaces false as parameter for "all" in RaiseEvent

    /// <summary>This will raise the event on the "master client". The Master Client is a property of a room. If the client who plans this call is the master client, the event is just raised locally.</summary>
    MasterClient,

    /// <summary>This raises an event on all clients. This includes the client who send the event. The event is cached and sent to players who join later. In that case, it includes players who left!</summary>
    AllBuffered,

    /// <summary>This raises an event that all other clients will cache. The cache is removed if the client becomes master. New clients will get cached events. This is also slower than sending it to master only.</summary>
    OthersBuffered,

    /// <summary>Sends the event to all clients, including the local one, through the server.</summary>
    AllViaServer,

    /// <summary>Sends the event to all clients via the server and locally, while it is cached to be sent to future late joiners.</summary>
    AllBufferedViaServer,

    /// <summary>This raises an event on all other clients, unreliable.</summary>
    UnreliableOthers,

    /// <summary>Sends the event to the other clients, while it is cached to be sent to future late joiners, unreliable.</summary>
    UnreliableOthersBuffered,

    /// <summary>Only used in PUN2. It replaces OthersBuffered and will be removed with next major release!.</summary>
    ReplaceCacheOther
}
/// <summary>表示触发类型 </summary>
public enum PhysicsTrigger
{
    /// <summary>进入 </summary>
    Enter = 0,
    /// <summary>离开 </summary>
    Exit = 1,
    /// <summary>持续</summary>
    Stay = 2,
}
/// <summary>表示拾取和投掷</summary>
public enum PickAndThrow
{
    None = 0,
    Pick = 1,
    Throw = 2,
    Null,
}
public enum PlatformTKCustomEvent
{
    UnzipResources = 0,
    Login,
    PassGuide,
}
public enum PlayerInfoPanelType
{
    None = 0,
    /// <summary> 个人生涯面板 </summary>
    PerArchivesPanel = 1,
    QualifyingPanel = 2,
    /// <summary> 对战档案面板 </summary>
    PvpArchivesPanel = 3,
    /// <summary> 战役档案面板 </summary>
    PveArchivesPanel = 4,
}
public enum PlayerMemberRoomState
{
    Waiting = 0,
    Preparing,
    Fighting,
    UnReady
}
/// <summary>
/// None is 0 and the rest start at 1001, ending with LevelUpEnd at 1004. ServerMsg numbers its
/// level-up message 1, so the two cannot be converted by value.
/// </summary>
public enum PlayerMsg
{
    /// <summary> 无任何消息 </summary>
    None = 0,

    /// <summary> 角色专家升级 </summary>
    LevelUp = 1001,
    /// <summary> 领取道具 </summary>
    GetGoodItem,
    /// <summary> 领取奖励枪成功 </summary>
    GetRewardGunSuc,
    /// <summary> 升级结束 </summary>
    LevelUpEnd,
}
/// <summary>
/// Bit flags of areas that are to be affacted by Custom Properties or Lobby Properties (if and when supported).
/// </summary>
/// <remarks>
/// Can be used in a flag-manner to target both Room and Player Custom Properties with one call.
/// </remarks>
[System.Flags]
public enum PropertyTypeFlag : byte
{
    /// <summary>Affects nothing (note: there should be no need to use this value).</summary>
    None = 0,

    /// <summary>Game properties are those of the Room class: ExpectedPlayers, MaxPlayers and the Custom Properties.</summary>
    Game = 1 << 0,

    /// <summary>Actor properties are those of the Room's Player class and include the Custom Properties of the current player.</summary>
    Actor = 1 << 1,

    /// <summary>
    /// Used as sort-value, this considers all properties and will order them all by age.
    /// </summary>
    GameAndActor = Game | Actor
}
public enum ProxyType
{
    /// <summary> The proxy activity. </summary>
    ProxyActivity = 0,
    /// <summary> The proxy chat. </summary>
    ProxyChat,
    /// <summary> The proxy player. </summary>
    ProxyPlayer,
    /// <summary> The proxy qualifying. </summary>
    ProxyQualifying,
    /// <summary> The proxy rank list. </summary>
    ProxyRankList,
    /// <summary> The proxy shop store. </summary>
    ProxyShopStore,
    /// <summary> The proxy task. </summary>
    ProxyTask,
    /// <summary> The proxy team. </summary>
    ProxyTeam,
    /// <summary> The proxy vip. </summary>
    ProxyVip,
    /// <summary> The proxy player info. </summary>
    ProxyPlayerInfo,
    /// <summary> The proxy heart beat. </summary>
    ProxyHeartBeat,
    /// <summary> The proxy qualifying team. </summary>
    ProxyQualifyingTeam,
    ProxyLandingPrize,
    ProxyBigData,
    ProxyLuckRanage,
    ProxyBattleResult,
    ProxyData,
}
public enum PvePropUseDataType
{
    FirstAidKit,
    RPG,
    SpeedUpForZombies,
    FirstAid
}
/// <summary>
/// PVE怪物出生类型
/// </summary>
public enum PveSpawnType
{
    /// <summary> 定时怪相关 </summary>
    TimeSpawn = 1,
    /// <summary> 定点怪相关 </summary>
    FixedSpawn = 2,
}
public enum QualifuingWinMsg
{
    /// <summary> 无 </summary>
    None = 0,

    /// <summary> 获取队伍选择的头像 </summary>
    GetCreateTeamPanelSelectIcon = 1,
}
/// <summary>
/// 代表匹配点击取消按钮来获取取消成功的一些后续流程执行过程
/// 如果再消息分组中扩充太多则归档为一个类型，轮训执行
/// </summary>
public enum QualifyPanelMsg
{
    /// <summary>
    /// 创建 组 成功
    /// </summary>                     
    CreateQualifyTeamSuccess = 0,

    /// <summary>
    /// 创建 组 失败
    /// </summary>        
    CreateQualifyTeamFailed,
}
public enum QualifyingFriendItemStateType
{
    /// <summary> None </summary>
    None = 0,
    /// <summary> 成功匹配好友。显示好友头像等信息。</summary>
    HasFriendItem = 1,
    /// <summary> 可以邀请好友。</summary>
    CanInviteItem = 2,
    /// <summary> 系统匹配。系统匹配到玩家，一旦匹配到玩家，状态机枪城对应的label文本</summary>
    SystemMatchItem = 3,
    /// <summary> 无效。暂定，也需要显示。</summary>
    UselessItem = 4,
    /// <summary> 空缺。</summary>
    NoJob = 5,
}
public enum QualifyingLeftPanelTabType
{
    /// <summary> 无状态 </summary>
    None = 0,
    /// <summary> 邀请好友</summary>
    InviteFriend = 1,
    /// <summary> 周奖励列表 </summary>
    WeekReward = 2,
    /// <summary> 月奖励列表 </summary>
    MonthReward = 3,
    /// <summary> 邀请队员</summary>
    InviteTeamMember = 4,
    /// <summary> 队伍周奖励列表 </summary>
    WeekTeamReward = 5,
    /// <summary> 队伍月奖励列表 </summary>
    MonthTeamReward = 6,
}
/// <summary>
/// Free takes 0 implicitly. The room states are 10 and 20, which leaves room for new states in
/// between.
/// </summary>
public enum QualifyingPlayerStateType
{
    /// <summary> 空闲 </summary>
    Free,
    /// <summary> 在排位房 </summary>
    InQualifyingRoom = 10,
    /// <summary> 在娱乐房 </summary>
    InNormalRoom = 20
}
public enum QualifyingRankType
{
    /// <summary> None </summary>
    None = 0,
    /// <summary> 好友排名 </summary>
    FriendRank = 1,
    /// <summary> 世界排名 </summary>
    WorldRank = 2,
    TeamQRank = 3
}
public enum QualifyingRewardType
{
    None = 0,
    /// <summary> 道具 取值 RewardInfo </summary>
    Item = 1,
    /// <summary> 枪王 取值 WponInfo</summary>
    Wpon = 2
}
public enum QualifyingTeamStateType
{
    /// <summary> 等待</summary>
    Wait,
    /// <summary> 倒计时 </summary>
    MatchingDownCount,
    /// <summary> 匹配中 </summary>
    Matching,
    /// <summary> 战斗中 </summary>
    Fighting
}
public enum QualifyingType
{
    /// <summary> 无任何</summary>
    None = 0,
    /// <summary> 个人</summary>
    Person = 1,
    /// <summary> 世界 </summary>
    World = 2
}
public enum Quality
{
    White = 0,
    Green = 1,
    Blue = 2,
    Purple = 3,
    Orange = 4,
    Gold = 5
}
/// <summary>
/// Ids run from 8001 to 8003, away from the 7000 and 7100 ranges used by the matching and team
/// messages.
/// </summary>
public enum RANAGE_MSG
{
    /// <summary>
    /// 服务器数据初始化
    /// </summary>
    RANAGE_SERVER_DATA_UPDATE = 8001,

    /// <summary>
    /// 枪城单次抽奖结果
    /// </summary>
    RANAGE_RESULT_MSG,

    /// <summary>
    /// 枪城扭蛋赏结果
    /// </summary>
    GASHAPON_RESULT_MSG,
}
/// <summary>
/// Rate类型
/// </summary>
public enum RateType
{
    /// <summary> 击杀数 </summary>
    KillNum = 1,
    /// <summary> 爆头数 </summary>
    HeadShot = 2,
    /// <summary> 持续时间 1水滴 2刀*秒 </summary>
    Time = 3,
}
public enum ReceiveMsg
{
    RECEIVE_UPDATE_ROOM_LIST = 0,
    /// <summary>
    /// 创建房间反馈
    /// </summary>
    RECEIVE_CREATE_ROOM,
    /// <summary>
    /// 加入房间反馈
    /// </summary>
    RECEIVE_JOIN_ROOM,
    /// <summary>
    /// 通知开始游戏
    /// </summary>
    RECEIVE_START_GAME,

    RECEIVE_ADD_USER,
    RECEIVE_DEL_USER,
    RECEIVE_CHANGE_USER,
    /// <summary>
    /// 接收到新的聊天信息
    /// </summary>
    RECEIVE_ADD_CHAT_MSG,
    /// <summary>
    /// 请求取消比赛反馈，或者是通知取消比赛
    /// </summary>
    RECEIVE_CANCEL_GAME,
    RECEIVE_UPDATE_ROOM_INFO,
    RECEIVE_COUNT_DOWN_VALUE,

    RECEIVE_ENTER_FIGHT_INFO,

    RECEIVE_START_GAME_STATE,
    RECEIVE_CANCEL_GAME_STATE,

    RECEIVE_UPDATE_CHANNEL_LIST,
    RECEIVE_KILL_OUT_USER,
    CLEAR_ROOM,
    ROOM_MATCH_TIMEOUT,
    /// <summary> 更新金币和钻石 </summary>
    UPDATE_GOLD_AND_DIAMOND,
    UPDATE_INVITE_FRIEND_BTN,
    UPDATE_HONOR_VALUE,
    RECEIVE_QUESTION_RESULT,
    RECEIVE_QUESTION_GET_REWARD_RESULT,
    RECEIVE_QUESTION_INFO_CHANGE,
    RECEIVE_MARKET_INFO_CHANGE,

    RECEIVE_MARKET_GET_RMB_R,
    RECEIVE_MARKET_GET_DIAMOND_R,
    RECEIVE_CHAT_INFO_UPDATE,
    /// <summary>
    /// Implicit numbering runs from 0 to 30 and ends at RECEIVE_CHAT_SINGLE_CHAT_SELECT. The chat
    /// menu and e-sports entries after it are pinned by hand to 42, 43, 41 and 44. If more than ten
    /// members are added anywhere above this point, the implicit values reach 41 and two members
    /// share a value.
    /// </summary>
    RECEIVE_CHAT_SEND_SUCCESSFUL,
    /// <summary> 聊天界面TAB页切换</summary>
    RECEIVE_CHAT_TAB_CHANGE,
    /// <summary> 聊天界面私聊对象选择（右击列表=> 单聊）</summary>
    RECEIVE_CHAT_SINGLE_CHAT_SELECT,
    /// <summary> 聊天界面选择菜单三个按钮的时候</summary>
    RECEIVE_CHAT_MENU_ITEM_CLICK = 42,
    /// <summary> 聊天界面选择菜单三个按钮被关闭的时候</summary>
    RECEIVE_CHAT_MENU_ITEM_CLOSE = 43, 
    /// <summary> 电竞 刷新房间数据 </summary>
    RECEIVE_ES_UPDATE_ROOM_INFO = 41,
    /// <summary>
    /// 主服务器通知战斗服开始战斗
    /// </summary>
    NOTIFY_ES_START_FIGHT = 44,
    /// <summary>
    /// 主服务器通知战斗服显示语句
    /// </summary>
    NOTIFY_ES_SHOW_TIP,
    /// <summary>
    /// 主服务器通知战斗服 弹出 匹配到的窗口
    /// </summary>
    NOTIFY_MATCH_WIN_OPEN,
    /// <summary>
    /// NOTIFY_ES_SHOW_TIP and NOTIFY_MATCH_WIN_OPEN follow NOTIFY_ES_START_FIGHT and take 45 and
    /// 46. Values 47 to 50 are unassigned, and this match list block is pinned to 51 through 54.
    /// </summary>
    RECEIVE_SHORT_TIME_MATCH_LIST = 51,
    RECEIVE_ONESELF_MATCH_LIST = 52,
    RECEIVE_PLAYER_INFO_MATCH = 53,
    RECEIVE_ONESELF_INFO_MATCH = 54,

    /// <summary>
    /// Raid messages run from 60 to 63. The guild battle and video messages after them run from 70
    /// to 72, and the slot machine and video messages from 80 to 82. Each block can grow only until
    /// it reaches the next pinned value.
    /// </summary>
    RECEIVE_UPDATE_RAID_ROOM_INFO = 60,
    RECEIVE_ENTER_RAID_FIGHT_READY,
    RECEIVE_ENTER_RAID_FIGHT_INFO,
    RECEIVE_RAID_ONE_VERIFY_RESULT,

    /// <summary>
    /// 创建公会战踢人房间
    /// </summary>
	RECEIVE_GVG_CREATE_ROOM = 70,

    /// <summary>
    /// 更新公会战踢人房间
    /// </summary>
    RECEIVE_UPDATE_GVG_ROOM_INFO,

    //更新视频数据
    RECEIVE_GET_NEW_VIDEO,

    //更新老虎机信息
    RECEIVE_UPDATE_SLOTMACHINE = 80,

    //获取Url广告视频
    RECEIVE_ADVERTISE_VIDEO,

    //获取Url刺激战场视频
    RECEIVE_STIMULATE_VIDEO,
}
/// <summary> 表示接收模式 </summary>
public enum ReceiverGroup : byte
{
    /// <summary>
    /// 这将提高您的指向房间内的所有其他玩家的事件。这包括发送事件的一个。
    /// </summary>
    Others = 0,

    /// <summary>
    /// This will raise your event on all clients in the room. That includes the one who sent the event.
    /// </summary>
    All = 1,

    /// <summary>
    /// 这将提高事件上当前一主机客户。本属性是经常作为聊天，你一般不希望被其他人的分组标规则房间。 
    /// </summary>
    MasterClient = 2
}
public enum ReportBtn : byte
{
    None = 0,
    AddFriend,
    Jubao,
    Kick,
}
public enum ResourceType
{
    None = 0,
    /// <summary>
    /// 数据表格加载
    /// </summary>
    Data = 1,

    /// <summary>
    /// 模型加载
    /// </summary>
    Model = 2,

    /// <summary>
    /// UI加载
    /// </summary>
    UI = 3,

    /// <summary>
    /// 场景加载
    /// </summary>
    Scene = 4,

    /// <summary>
    /// 图集加载
    /// </summary>
    Atlas = 5,

    /// <summary>
    /// 材质加载
    /// </summary>
    Materials = 6,

    /// <summary>
    /// 子弹加载
    /// </summary>
    Bullet = 7,

    /// <summary>
    /// 武器开火特效加载
    /// </summary>
    WeaponFireEffect = 8,

    /// <summary>
    /// 贴图加载
    /// </summary>
    Texture = 9,
}
/// <summary>
/// In a default ReverserInfo, name is null, direction is ASC and target is CUSTOMER, because both
/// nested enums give those members the value 0.
/// </summary>
public struct ReverserInfo
{
    public string name;
    public Direction direction;
    public Target target;

    public enum Direction
    {
        ASC = 0,
        DESC = 1
    }

    public enum Target
    {
        CUSTOMER = 0,
        FORM = 1,
        FIELD = 2,
        SERVER = 3
    }
}
/// <summary>
/// 奖励类型
/// </summary>
public enum RewardType
{
    /// <summary>
    /// The values are explicit, so listing HONOR first does not change them. GOLD is 1, the set
    /// covers 1 to 6, and no member is 0.
    /// </summary>
    HONOR = 3,
    GOLD = 1,
    DIAMOND = 2,
    EXP = 4,
    RANK = 5,
    GVGSCORE = 6,
    Nimbus,
    RANDOM_WEAPON_ZERO,
    RANDOM_WEAPON_HERO,
}
public enum RightMenuType
{
    /// <summary> 主页 </summary>
    HomePage = 1,
    /// <summary> 附加码 </summary>
    AdditionalMark = 2,
    /// <summary> 附加码 </summary>
    Gift = 3,
    /// <summary> 枪王子分类系 </summary>
    WponSubClass = 4,
    /// <summary> 排行榜前三信息 </summary>
    ServerListID = 5,
}
public enum RobotLogic
{
    Follow = 0,
    FreeMove,
}
public enum RoleWatchState
{
    /// <summary> 角色死亡 </summary>
    State_Die = 0,
    /// <summary> 角色存活 </summary>
    State_Un_Die = 1
}
/// <summary>
/// Used internally in PUN, to keep property names short (to save bandwidth).
/// </summary>
public enum RoomParameter : byte
{
    /// <summary>(1) The id of a room (the name).</summary>
    RoomId = 1,

    /// <summary>(2) </summary>
    RoomName = 2,

    /// <summary>(3) </summary>
    RoomState = 3,

    /// <summary>(4) </summary>
    MapName = 4,

    /// <summary>(5) </summary>
    GameMode = 5,

    /// <summary>(6) </summary>
    MatchMode = 6,

    /// <summary>(7) </summary>
    Duration = 7,

    /// <summary>(8) </summary>
    IsMaster = 8,

    /// <summary>(9) </summary>
    IsPvp = 9,

    /// <summary>(10) </summary>
    Other = 10,

    /// <summary>(11) </summary>
    MapId = 11,

    /// <summary>(12) </summary>
    RaidID = 12,

    /// <summary>(13) </summary>
    GameModeId = 13,

    /// <summary>(14) 三人同时战胜次数 </summary>
    SucceedCount = 14,
}
/// <summary>
/// Per room (game) this State is synced and updated for all clients
/// </summary>
public enum RoundState : byte
{
    /// <summary>
    /// 等待玩家阶段
    /// </summary>
    WaitForPlayer,
    /// <summary>
    /// 战斗准备，在等待准备阶段
    /// </summary>
    InReady,
    /// <summary>
    /// 战斗中
    /// </summary>
    Playing,        
    /// <summary>
    /// 当前回合战斗结束，等待下一个回合开始
    /// </summary>
    Ended,
    /// <summary>
    /// 当前这个房间里的战斗都结束了
    /// </summary>
    TotalEnded,     // 表示战斗彻底结束
    /// <summary>
    /// 表示当前为附加型的状态
    /// </summary>
    WaitForRoom = 100,
    /// <summary>
    /// 有玩家加入了战斗房间，短时间状态
    /// </summary>
    WaitForPlayering = 101,
    /// <summary>
    /// Values from 100 up are the short-lived states, kept apart from the round states 0 to 4. The
    /// type is byte, so any new value must lie between 0 and 255.
    /// </summary>
    Logout = 102,
    /// <summary>
    /// 有人退出战斗房间，短时间状态
    /// </summary>
    RoundEnd = 103,
    Ready
}
public enum SGroup
{
    None = 0,
    S1 = 1,
    S2 = 2,
    S3 = 3,
    S4 = 4,
}
public enum SNIPE_TYPE
{
    none,
    empty,
    zinaccuracy1,
    zinaccuracy2
};
public enum SaleType
{
    /// <summary>
    /// All values are explicit, so the order of declaration does not matter. Armor (102) is listed
    /// after UAV (106), and SuperWeapon (45), ContinuityGift (90) and AwakenSell (145) sit outside
    /// the 100 and 200 groups. 108 and 109 are unassigned.
    /// </summary>
    SuperSubNode = 0,//根节点
    HotSell = 100,//热卖
    Weapon = 101,//武器
    UAV = 106,//无人机
    Armor = 102,//配饰
    Item = 103,//道具
    Skin = 104,
    NotSale = 105,//无售
    Homepage = 107,
    Newplayer = 110,
    HonorWeapon=201,//至尊武器
    HonorArmor = 202,//至尊防具
    HonorItem = 203,//至尊道具
    DailySell=204,
    PmShop=205,
    SuperWeapon=45,//高级武器库
    AwakenSell=145,//特种武器库
    ContinuityGift=90,//连续登陆礼包页
    NoneSell,
}
public enum SeasonTeamPanelMsg
{
    /// <summary>
    /// 创建 组 成功
    /// </summary>                     
    TQCreateTeamSuccess = 0,

    /// <summary>
    /// 解散组
    /// </summary>
    TQDismissTeamSuc,
    /// <summary>
    /// 发送获取队伍选择的头像
    /// </summary>
    TQGetCreateTeamPanelSelectIcon,


    /// <summary>
    /// 队长改变组队匹配状态的时候，通知其他队友进行相应状态处理
    /// </summary>
    TQualifyingMemberAutoOperate
}
public enum SelectTargetType
{
    None,
    /// <summary> 自己 </summary>
    Me,
    /// <summary> 己方 </summary>
    Own,
    /// <summary> 敌方 </summary>
    Enemy,
    /// <summary> 不包含自己的所有 </summary>
    All,
    /// <summary> 自定义id </summary>
    CustomId,
    /// <summary> 施法者 </summary>
    Caster,
}
public enum ServerConnection
{
    MasterServer,
    GameServer,
    NameServer
}
public enum ServerMsg
{
    /// <summary> 无任何消息 </summary>
    None = 0,

    /// <summary> 角色专家升级 </summary>
    LevelUpMsg = 1,
}
public enum ServerType
{
    gameNetServer = 1,
    chatNetServer = 2,//聊天服务器
}
public enum ShootButtonType
{
    NORMAL = 0,       //静止射击
    MOVE = 1     //边跑边射击
}
public enum ShopMsg
{
    None = 0,

    /// <summary>
    /// 枪枝选择状态变化
    /// </summary>
    ChangeItemState,
    /// <summary>
    /// 子类型被点击
    /// </summary>
    ItemClick,
    /// <summary>
    /// 类型被点击 用于红点
    /// </summary>
    TypeClick,

    ClickEquip,

    /// <summary>
    /// 刷新ItemData数据
    /// </summary>
    RefreshItemData,
}
public enum ShopType
{
    None = 0,
    StoreShop = 1,
    HornorShop,
    DailyShop,
    LegendShop,
    PmShop,
    AwakenShop,
}
public enum ShowGetEquipType
{
    Weapons,
    Accessories
}
public enum SkillActionType
{
    ActiveSkill = 0,
    Born = 1,
    Beattack = 2,
    HitTarget = 3,
    SelectWpon = 4,
    Kill = 5
}
public enum SkillClass
{
    Damage = 1,
    NormalAtk = 2,
    Shield =3 ,
    treat = 4 ,
    Skin = 5
}
public enum SkillMsg
{
    /// <summary> 回血消息 </summary>
    BloodMsg = 1,

    /// <summary> 目标死亡消息 </summary>
    TargetDead,

    /// <summary> 头部击中消息 </summary>
    HeadShot,
}
public enum SkillRangeType
{
    None = 0,
    Monomer,
    Rect,
    Circle,
    Sector,
}
public enum SkillSyncType
{
    ID = 1,
    Dir = 2,
}
public enum SkillType
{
    Active = 1,
    Passive,
    AI,
    Buff
}
public enum SoundType : byte
{
    BG = 0,
    UI = 1,
    FOOT = 2,
    UIBG = 3,
    FIGHT = 4,
    FIGHT_EFF = 5,
    Ambience,
    BackGroundMusic,
    Combat,
    EFFECT,
    EFFECT_SOUND,
    FIGHT_AUDIO_SCENE,
    FightSound,
    KILLSOUND,
    MediumSound,
    Player,
    RespawnVoice,
    Self,
    SoundUI = UI,
    Voice,
    Music = BG,
}
/// <summary>
/// 表格资源类型
/// </summary>
public enum SourceType
{
    /// <summary> Data路径 </summary>
    Data = 0,

    /// <summary> 持久化路径 </summary>
    Persistent = 1,

    /// <summary> StreamingAssets路径 </summary>
    Streaming = 2,
}
/// <summary>
/// None_Type is -1, so Equip_Type starts at 0 and later members are numbered by position, with
/// UAV_Type at 5 and Daily_Type at 6.
/// </summary>
enum StoreType
{
    None_Type = -1,
    /// <summary> 家族科技树类型 </summary>
    Equip_Type = 0,
    /// <summary> 个人科技树类型 </summary>
    Armor_Type,
    /// <summary> 个人商城类型 </summary>
    Prop_Type,
    /// <summary> 时装 </summary>
    Model_Type,
    NotSale_Type,
    UAV_Type,
    Daily_Type,
}
public enum SubMeleeType
{
    None = 0,
    /// <summary> 刀 </summary>
    Knife = 1
}
/// <summary>
/// Here 2 is SniperRifle, while in SubWeaponType 2 is SubMachineGun. A raw number only has a
/// meaning together with its enum type.
/// </summary>
public enum SubNoDiffWeaponType
{
    None = 0,
    /// <summary> 枪支 </summary>
    Rifle = 1,
    /// <summary> 狙击枪 </summary>
    SniperRifle = 2,
    /// <summary> 微型机枪 </summary>
    MachineGun = 3,
    /// <summary> 手枪 </summary>
    Pistol = 4,
    /// <summary> 近战 </summary>
    Melee = 5,
    /// <summary> 冲锋枪 </summary>
    SubMachineGun = 6,
    /// <summary> 霰弹枪 </summary>
    ShotGun = 7, 

    /// <summary> 装备 </summary>
    Armor = 8 ,
    /// <summary> 投掷物 </summary>
    Throw=9,
    /// <summary> 机枪 </summary>
    Gatling = 10,
    
}
public enum SubThrowType
{
    None = 0,
    /// <summary> 手雷 </summary>
    HandGrenade = 1,
    /// <summary> 照明弹 </summary>
    FlareBomb = 2,
     /// <summary> 烟雾弹 </summary>
    SmokeBomb = 3,
     /// <summary> 炸药包 </summary>
    WxplosiveBag = 4,
    /// <summary> 火箭筒 </summary>
    RocketLauncher = 5,
}
/// <summary>
/// There is no zero member. Rifle is 3 both here and in SubWeaponType, but 2 is AssaultGun here and
/// SubMachineGun there, so values do not carry over between the two types.
/// </summary>
public enum SubWeaponClass
{
    /// <summary> 手枪 </summary>
    Pistol = 1,
    /// <summary> 机枪 </summary>
    AssaultGun = 2,
    /// <summary> 步枪 </summary>
    Rifle = 3,
    /// <summary> 狙击枪 </summary>
    AWP = 4,
    /// <summary> 霰弹枪 </summary>
    ShotGun = 5,
    /// <summary> 轻机枪 </summary>
    MachineGun = 6,
}
/// <summary>
/// The values are not contiguous. 7 is unused, Melee is 8 and Throw is -1, so a loop from 0 upward
/// skips Throw and Throw cannot index an array. SubNoDiffWeaponType numbers these differently, with
/// Melee at 5 and Throw at 9, so casting between the two by value changes the weapon kind.
/// </summary>
public enum SubWeaponType
{
    None = 0,
    Pistol = 1,
    SubMachineGun = 2,
    Rifle = 3,
    SniperRifle = 4,
    ShotGun = 5,
    MachineGun = 6,
    /// <summary> 近战类 </summary>
    Melee = 8,
    /// <summary> 投掷物（包括烟雾、照明、手雷，都属于近战投掷物） </summary>
    Throw = -1,
}
public enum SymbolUI
{
    More = 0,
    Less
}
public enum TQMsg
{
    /// <summary>
    /// 返回 组 数据
    /// </summary>                     
    TQGetTeam = 0,

    /// <summary>
    /// 解散 组 
    /// </summary>                 
    TQUpdateJoinList,

    /// <summary>
    /// 申请加入 组
    /// </summary>                 
    TQUpdateInviteList,

    /// <summary>
    /// 返回 搜索 数据
    /// </summary>                 
    TQUpdateSearchList,

    /// <summary>
    /// 退出 组 
    /// </summary>                 
    TQUdataStatList,

    /// <summary>
    /// 返回 组 状态
    /// </summary>
    TQUpdataRoomData,

    /// <summary>
    /// 返回 邀请 数据
    /// </summary>                 
    TQUpdateBeInviteList,

    /// <summary>
    /// g给其他成员赋予状态
    /// </summary>
    TQUpdateRoomInviteList,

    /// <summary>
    /// 时间
    /// </summary>
    TQREADTIME,

    /// <summary>
    /// 聊天
    /// </summary>                 
    TQUpdateRoomChat,

    /// <summary>
    /// 排位榜
    /// </summary>                 
    TQUpdateRankList,


    /// <summary>
    /// 进入战场按钮关闭
    /// </summary>
    TQGoToBattle,

    /// <summary>
    /// 推送搜索刷新
    /// </summary>
    TQRrefreshSearchItem,

    /// <summary>
    /// 赛季消息刷新
    /// </summary>
    TQSeasonInfoRefresh,
    Cmd_Fight_Team_Info,
}
public enum TacticBtn : byte
{
    One = 0,
    Two = 1,
    Three = 2
}
/// <summary>
/// Burst starts at 1, so default(TacticMode) is 0, which names no member. The byte type limits
/// values to 0 to 255.
/// </summary>
public enum TacticMode : byte
{
    Burst = 1,
    Normal,
    /// <summary> 特训模式 预留 </summary>
    Pve
}
public enum TacticType
{
    ATT = 1,
    DEF,
    COMM
}
/// <summary>
/// There is no member 0, and 8 is unassigned between RechargeTask (7) and MissionS (9).
/// </summary>
public enum TaskType
{
    /// <summary> 成就 </summary>
    AchieveTask = 1,
    /// <summary> 社交 </summary>
    ShareTask = 2,
    GrowTask = 3,
    DailyTask = 4,
    ActivityTask = 5,
    EnergeTask = 6,
    RechargeTask = 7,
    MissionS = 9,
    GrowRewardTask = 10,
    SevenDays,
    Deposit,
}
/// <summary>
/// Roles are spaced 100 apart and the value falls with rank, from Captain at 900 down to NormalMan
/// at 0. Comparing the raw numbers therefore orders the roles, and a new role can take a value in
/// one of the gaps. NormalMan is also the default.
/// </summary>
public enum TeamJobType
{
    /// <summary> 队长 </summary>
    Captain = 900,
    /// <summary> 副队长 </summary>
    Vice_Captain = 800,
    /// <summary> 精英队员 </summary>
    Horner_Man = 700,
    /// <summary> 队员 </summary>
    Elite_Man = 600,
    /// <summary> 普通队员 </summary>
    NormalMan = 0,
    Leader,
    TeamManager,
}
public enum TeamMgTabType
{
    /// <summary> 我的队伍 </summary>
    MyTeam,
    /// <summary> 队伍成员 </summary>
    TeamMemberList,
    /// <summary> 入队申请 </summary>
    JoinList,
    /// <summary> 加入申请 </summary>
    InviteList,
}
public enum TeamName
{
    /// <summary> 全部 </summary>
    All = 0,
    A,
    B
}
public enum TeamOperateType
{
    None = 0,
    /// <summary> 推荐 </summary>
    GuildRecommend,
    /// <summary> 创建帮派 </summary>
    GuildCreate,
    /// <summary> 我的帮派 </summary>
    MyTeam,
    /// <summary> 帮派管理 </summary>
    TeamManage,
    /// <summary> 帮派列表 </summary>
    TeamList,
    /// <summary> 贡献兑换 </summary>
    SwapGongXian,
    /// <summary> 公会福利 </summary>
    TeamFuLi,
    /// <summary> 公会活动 </summary>
    TeamActivity,
    /// <summary> 公会战 </summary>
    TeamGvG,
    /// <summary> 公会战 </summary>
    TeamQualifying,
}
/// <summary>
/// Values 0 to 7 are all explicit. OutLine is 0, so an unset state reads as offline.
/// </summary>
public enum TeamQMState
{
    /// <summary>  下线 </summary>
    OutLine = 0,
    /// <summary>  自由 </summary>
    Free = 1,
    /// <summary>  在队伍里 </summary>
    InTheTeam = 2,
    /// <summary>  战斗中 </summary>
    Fighting = 3,
    /// <summary>  在单排排位房间 </summary>
    SingleRoom = 4,
    /// <summary>  在单排战斗中 </summary>
    SingleRankFight = 5,
    /// <summary>  在组排排位房间 </summary>
    TeamRoom = 6,
    /// <summary>  在组排战斗中 </summary>                   
    TeamRankFight = 7,
}
public enum TeamQRequstType
{
    /// <summary> 组队 </summary>
    TeamList = 1,
    /// <summary> 入队申请 </summary>
    JoinList = 2,
    /// <summary> 加入申请 </summary>
    InviteList = 3,
}
/// <summary>
/// TEAM_A is 1, so an unset TeamType holds 0, which names neither team.
/// </summary>
public enum TeamType
{
    TEAM_A = 1, TEAM_B = 2
}
/// <summary> 统一提示信息表 </summary>
public struct TipElem
{
    /// <summary>
    /// In a default TipElem, type is None (0) and both callbacks and param are null, so an unfilled
    /// element reads as no tip.
    /// </summary>
    public TipType type;
    public Callback<object> CallbackOneParam;
    public Callback<object> CancelCallbackOneParam;
    public object[] param;
}
public enum TipShowType
{
    Weapon,
    Effect,
}
/// <summary> 提示类型 </summary>
public enum TipType
{
    None = 0,
    DEFAULT = 1,	        //资源不足提示，带自跳转功能
    PROGRESSBAR = 2,        //进度条弹窗
    Announcement = 3,       //公告
    DialogBox = 4,          //对话弹窗
    RewardProp = 5,         //奖励道具弹窗
    RewardPropSub = 6,      //奖励道具弹窗，界面上去掉一个一定的间距
    NetworkTips = 7,        //连接中断提示
    DayliyRewardProp = 8,     //每日签到道具奖励弹窗
    ActivationCode = 9,     //激活码领奖提示

    //以下为小红点类型，与MainPanel的主菜单小红点一起 修改启用
    ActivityAnmet = 10,    //活动未达成提示

    ActivityExpireEqu = 11,//限时装备过期提示
    WeaponsMode = 12,//按下教学武器技能栏上的枪时，弹出显示武器模式提示
    PropGet = 13,//获得道具提示
    DiamondEffect = 14,     //钻石飞行
    LevelUpEffect = 15,//升级飞行特效
    DuanLevelChange = 16,//段位变化提示
    ShopWeapons = 17,//商店商品框显示
    Warning = 18,//警告
    BoxList = 19,//英雄榜开箱记录
    GUIDE,
    NetTips,
}
public enum ToggleType
{
    NONE = 0,
    DEFAULT = 1,	//普通
    WAREHOUSE = 2,//仓库UI
    RANK = 3,//排行榜UI
    SETGAME = 4,//设置游戏
}
public enum TriggerType
{
    /// <summary>
    /// 无行为
    /// </summary>
    None = 0,
    /// <summary>
    /// 怪全部出生完成
    /// </summary>
    Begin = 1,
    /// <summary>
    /// 所有怪物死亡
    /// </summary>
    Dead = 2,
    /// <summary>
    /// 计数受击怪物数量
    /// </summary>
    BeAttack = 3
}
