/// <summary>
/// Values run from 0 without gaps, so inserting a member shifts every later one.
/// </summary>
public enum AIMoveState
{
  None=0,
  Patrol_Move,         // 自动寻路
  Patrol_Pursuing,   // 追踪玩家
  Patrol_Attack,     // 攻击
  Patrol_Dead,       //死亡
  NPC_Talk,    //NPC对话
  NPC_Captive,     // 被俘虏
  NPC_Running,     // 逃跑
  NPC_Save,     // 解救
  Follow,           // 跟随
  Skilling,     // 技能释放或播放动画
  GetBack,     // 回到出生点
  UsingSkill,   //技能释放中
  GameOver,		/// 游戏结束
}
public enum APIState
{
    NORMAL,
    USEDIP,
    CLOSE,
}
public enum ActiveUI
{
  Show,
  Hide,
}
public enum ActivityRewardServerID
{
  NONE = 0,
  NORMAL_REWARD = 103,
  NEW_PLAYER = 104,
  CONTINUITY = 105,
}
public enum ActivityRewardType{
  None = 0,
  content = 1,   //活动内容
  pic = 2,      //活动图片
  reward = 3,   //领奖按钮状态
  PopTip = 4,    //活动提示
  Recharge = 5,  //充值显示
  newplayer = 8, //新手豪礼
}
public enum ActivityType{
  None = 0,
  Pic = 1,   //图片活动
  Seven = 2,    //七天系列活动
  Thity = 3,     //三十天系列
  Recharge = 4,  //充值活动
  Reward = 5,     //领奖活动
  NewPlayer = 7,   //新手豪礼
  Continuity = 10,  //连续签到活动
}
[System.Serializable]
public struct AdaptionAnchor
{
	public AdaptionPivot pivot;

	// The space to relate this anchor to.
	public AdaptionSpace Space;

	// The delta to apply after the anchor, in local-space.
	public float delta;

	/// <summary>
	/// Unity does not save position and scale, so they start at their defaults each time the asset
	/// loads.
	/// </summary>
	[System.NonSerialized]
	public UnityEngine.Vector3 position;

	[System.NonSerialized]
	public float scale;
}
/// <summary>
/// Left to Bottom are the plain values 1 to 4 and overlap as bits. Only the Auto members, 16 to
/// 128, are single bits that can be combined.
/// </summary>
public enum AdaptionPivot
{
    None,  // 无效
	Left,
	Right,
	Top,
	Bottom,
	TopAuto = 1 << 4,
    BottomAuto = 1 << 5,
    LeftAuto = 1 << 6,
    RightAuto = 1 << 7,
    NULL = None,
}
public enum AdaptionSpace
{
	Self,
	World,
	InverseWorld,
	Local
}
public enum AimingStat
{
    idle,
    aiming,
    cooling
}
/// <summary>
/// The values are set explicitly, so declaration order does not matter. RoomChat is 3, while the
/// fight channels take 0 to 2.
/// </summary>
public enum AllChatType
{
    RoomChat = 3,          //房间发言
    FightChat_All = 0, //战斗频道
    FightChat_TeamA = 1, 
    FightChat_TeamB = 2, 
}
/// <summary>
/// Stored as ushort, with ids running from 2001 to 2019 with no gaps.
/// </summary>
public enum AnimaName : ushort
{
  Skill1 = 2001,
	//  技能1
  Skill2 = 2002,
  //  技能2
  BeAttack = 2003,
  //  受击
  Walk = 2004,
  //  行走
  Run = 2005,
  //  跑步
  Idle = 2006,
  //  待机
  Reborn = 2007,
  //  复活
  Reload = 2008,
  //  装弹
  Die = 2009,
  //  死亡
  Fire = 2010,
  //  射击
  Captive = 2011,
  //  被抓
  Cheer = 2012,
  //  欢呼
  Stand = 2013,
  //  站立
  Crouch = 2014,
  //  蹲伏
  FlyUp = 2015,
  //  起飞
  FlyDown = 2016,
  //  下降
  FlyLand = 2017,
  //  着陆
  Jump = 2018,
  //  跳
  Stop = 2019,
  //  Stop 2018.11.16
}
public enum AnimaParamType : int
{
  Beattack = 0,
  Fight = 1,
  Death = 2,
  Speed = 3,
}
public enum AppointPanelMsg
{
    AppointJobSelect=0,   // 指定职位
}
/// <summary>
/// NONE to SCENE take 0 to 7, and 8 is skipped because PACKAGE is fixed at 9.
/// </summary>
public enum AssetType
{
  NONE,
  FONT,
  SCRIPT,
  GAMEOBJECT,
  MATERIAL,
  AUDIO,
  ANIMATORCONTROLLER,
  SCENE,
  PACKAGE = 9,
}
public enum AttackBehaviorType
{
   None, //无攻击行为
   Bullet, //直线子弹
   Fixed, //固定最近点
   Easy, //简单追踪(简单的导弹)
   Fixed_Dir, //固定最近方向
   EasyLast, //简单追踪最后一次走到的位置
   ChainTarget,   //链式寻找目标
   LinearPenetration, //穿刺伤害
   KickLeg, //劈腿
   FlickEasy,
   FixedEasy,
   FlickEasyLast,
   FixedEasyDir,
   LinkEasy,
}
public enum AttributeType{
  PVP,
  PVE,
}
public enum AuthModeOption
{
    Auth,
    AuthOnce,
    AuthOnceWss
}
public enum AutoAimingMsg
{
    AutoFire=1,        // 自动射击开关状态改变
    ShowShootBtn=2,   // 射击按钮显示开关
}
public enum AxisUI//滑动条方向
{
  X,
  Y,
}
/// <summary>
/// Only the first value is set, so KillEnemy is 1001 and RefreshScore is 1005.
/// </summary>
public enum BOTMsg : ushort
{
    EnemySpotted=1000, // 发现敌人
    KillEnemy,         // 击杀敌人
    GameEnd,           // 游戏结束
    BotDead,           // 机器人死亡
    BotResult,         // 机器人销毁
    RefreshScore,        // 刷新分数
    BotHp,
}
public enum BOTState
{
    Idle = 0,   // 等待
    Patrol = 1, // 小地图巡逻
    Attack = 2, // 攻击敌人
    Follow = 3, // 跟随玩家(友方)
}
public enum BehaviourEvent
{
    AddBehaviour = 1,
    StopBehaviour = 2,
}
public enum BigDataType
{
    Spend = 0,
    Get = 1,
    Use = 2,
    Buy = 3,
    LvUp = 100
}
/// <summary>
/// The numbers are set one by one and have gaps, so existing values stay fixed when events are
/// added.
/// </summary>
public enum BotOlEvent{
  AddPlayer = 1,
  Move = 2,	//移动
  Reborn = 5,	//复活
  AI_Reload = 7,	//AI换弹
  AI_Rotate = 8,	//AI随机方向
  AI_Crouch = 10,	//AI随机蹲起
  SkillReady = 11,	//AI技能就绪
  StopSKill = 12,
  FlyUp = 14,	//react合并后，上升
  FlyDown = 15,
  JumpTo = 17,	//跳到某处
  ChargeTo = 18,	//随手冲
  RemoveBattleItem = 19,	//播掉战斗道具
  SetMonHp = 20,	//血量
  SetPosImme = 24,	//立即设置坐标，不经动画缓冲
  CheckAttack = 25,	//检测攻击
  InstallFinishBomb = 26, //安装c4（电影）
  InstallBomb = 27, //装炸弹（电影）
}
public enum BotWinCondition{
  None = 0,
  KillNum,
  WinNum,
  WeaponLevel,
  Point,
}
public enum BuffTarget
{
    TargetId=0,                   // 对目标单位生效,e.g.动态效果,吸音枪
    Position=1,                   // 根据buff自身位置产生效果,e.g.毒气圈
}
public enum BuffType
{
  None = 0,           // Buffer类型
  Revive=1,           // 复活, param1=体力,复活百分比1%~100%。param2=buff存续的时间参数。player   target2生效
  Invincible=2,       // 无敌状态过渡(生肖碎片), param1=属性ID等于5(生存状态),param2=buffer存续值,无敌持续时间。player  target2生效
  BombSelf=3,         // 炸弹(救自己)，argv1=属性ID(生存状态),argv2=buffer存续值 ,炸弹last-time运行时间内的间隔播放动作及数值变换。player target2生效
  Shield=4,           // 护盾,无敌技能 / 不受到伤害。argv1=属性ID(生存状态),argv2=buffer存续值。player target2生效
  Treat=5,            //治疗,   argv1=属性ID(生存状态),argv2=buffer存续值。player target2生效
  Wild=6,             // 疯狂, 不受到伤害 / 不用自动瞄准 / 丧失自动射击功能 / 获得速度加成。argv1=刷新疯狂buffID，播放特效 ,argv2=疯狂持续时间,player target2生效
  Stun=7,             // 眩晕。3 buffer id, argv1,argv2   无地方调用,player target2生效
  SlowDown=8,         //减速, player target2生效
  Icebound=9,        //冻结 player target2生效
  Paralysis=10,      //麻痹 player target2生效
  WhiteBlack=11,     //沉默 player target2生效
  BlackWater=13,     //下水 player target2生效
  Sleep=14,      // 睡眠 player target2生效
  ChangeScaler =15, //放大或缩小 player  target2生效
  CantMove =16 , // 眩晕不能移动，成功生效点击移动按钮无任何反应
  NotExpendBullet=17,  // 在子弹数设定时间间隔内，不消耗子弹数，开火状态下，每次开火发射的子弹并不消耗剩余子弹数，子弹数归零时，进入换弹动作.即对CD不起作用
  Ghost=18,   //鬼魂状态
  Hemophagia=19,   // 吸血状态
  InfShield=20,  // 无敌护罩状态
  /// <summary>
  /// Property sits at 101, apart from the status buffs 1 to 20, and 12 is not used among those.
  /// </summary>
  Property=101,       // 技能 属性增益
  BUFE_CD2_1,
  EffectSkillLimited,
  AddProperty,
  SpeedDown,
  BuffTrap,
}
public enum BuyLimitType{
  None = 0,
  Level =1,
  Vip = 3,
}
public enum BuyShopType{
  Time = 1,
  Count = 2,
}
public enum BuyType
{
  All=0,
  Gold=1,
  Diamond=2,
  Honor=3,
  ItemExChange=4,
  ScorePoint=10,
  Exp=11,
  GoodItem,
  EquipExg,
  default_Data = All,
  Item = 15,
  HONORExchange,
}
public enum C4State
{
  None,
  Install,
  InstallFailed,
  Installed,
  Dismantle,
  DismantleFailed,
  Dismantled,
  Carry,
  Handing,
  CountDown,
  Finish,
}
public enum CHAT_MSG
{
  CHAT_ADD_PUBLIC_MSG = 0,
  CHAT_ADD_PERCHAT_MSG = 1,
	CHAT_ADD_FRIENDS_MSG = 2,
}
/// <summary>
/// NONE to SPECIAL take 0 to 10, and the later members jump to 14 and up with gaps.
/// </summary>
public enum CUSTOMTYPE{
	NONE,
	EQUIP,//装备
	ITEM,//道具
	BOX,//宝箱
	PORTRAIT,//头像
	SKIN,//皮肤
	GIFT,//赠与
	UAV,//无人机
	DEBRIS,//无人机碎片
	FIGHTITEM,//战斗道具
	SPECIAL,//战斗道具特效
  UAVEXPITEM = 14,
  UAVPICTURE = 16,
  UAVMAKEMATERIAL = 17,
  UAVREMODELMATERIAL = 18,
  UAVSKILLMATERIAL = 19,
  UAVADVANCEDMATERIAL = 20,
  CASHCOUPON = 21,
  GAMEPROP,
};
/// <summary>
/// One delegate name is declared with zero to three type parameters, so callbacks of each arity
/// share it.
/// </summary>
public delegate void Callback();

public delegate void Callback<T>(T arg1);

public delegate void Callback<T, U>(T arg1, U arg2);

public delegate void Callback<T, U, W>(T arg1, U arg2, W arg3);

public enum CanBuy
{
  Ok,
  No,
}
public enum CloseType
{
	Default = 0,
	Destroy,
	Hide
}
public enum CloudMessageType
{
//正整数
  Invalid = 0,
  // 系统消息
  SYSTEM = 1,
  //云推群发消息
  PUSH = 2,
  //点对点消息
  P2P = 3,
  //群消息
  GROUP = 4,
  /// <summary>
  /// Max is one past the last real type, so the valid types are 1 to 4.
  /// </summary>
  Max = 5,
}
