/// <summary>
/// Assigns byte codes to fight and room events. Going by their names and comments, codes 1 to 36
/// and 98 mostly cover notices and results from the server, with _R marking replies, and codes from
/// 100 up mostly cover requests the client sends. The numbering skips 22, 26, 30 and everything
/// from 37 to 97, so any new code must be checked against the existing ones to stay unique within
/// the byte range.
/// </summary>
public class PhotonEventEnum
{
    public const byte Event_StartRound = 1; //开始回合

    public const byte Event_EndRound = 2; //当一个回合结束

    public const byte Event_PickupWeaponResponse = 3; //抛弃了主武器，去拾取地上的武器

    public const byte Event_GameOver = 4; //比赛结束

    /// <summary>
    /// Paired by name with Event_RegisterGroundWeapon at 100.
    /// </summary>
    public const byte Event_RegiterGroundWeapon_R = 5; //返回地上武器的信息

    public const byte Event_WartForRoundStart = 6;

    public const byte Event_SetTeam = 7;//玩家分队

    public const byte Event_BeginKickoutVote = 8; //当玩家按下踢出房间的按键后触发事件

    /// <summary>
    /// Paired by name with Event_VoteKickout at 106, which carries the vote itself.
    /// </summary>
    public const byte Event_VoteKickout_R = 9;//投票踢出房间结果

    public const byte Event_KickResult = 10;//踢出房间的返回结果

    public const byte Event_Start_Room_CountDown = 11;//提前开始房间游戏倒计时

    public const byte Event_WaitForRoundStartEnd = 12;//服务端在开始回合前几秒的等待提示后结束 客户端显示准备按钮

    public const byte Event_RefreshTeamCount = 13;//刷新玩家在房间内各自人数

    public const byte Event_SetBombCarrier = 14;//设置炸弹携带者

    public const byte Event_BombExplode = 15;//拆弹模式内炸弹爆炸 

    public const byte Event_BecomeMonster = 16;//当玩家开始变成妮子的时候触发

    public const byte Event_RefreshHP = 17;//用于刷新玩家移动阶段恢复的血量

    public const byte Event_DirectStartGameSuccess = 18;//游戏直接开始成功

    public const byte Event_OnPlayerJoinedRoom = 19;//从服务器返回的数据中获取玩家加载进度

    public const byte Event_RefreshSupply = 20;//补给时刷新玩家应该拿到的补给

    public const byte Event_GetSupply = 21;//服务端告诉玩家是否补给成功

    public const byte Event_GetPlayerData = 23;//服务端返回同步

    public const byte Event_RefreshTeam = 24;//刷新玩家队伍中人数，

    public const byte Event_SyncNPC = 25;//怪物事件生成

    /// <summary>
    /// Paired by name with Event_Ready (111) and Event_Send_Ready (121), which carry the same
    /// comment, so the code the other side expects must be checked.
    /// </summary>
    public const byte Event_Ready_R = 27;//玩家是否准备

    /// <summary>
    /// Paired with Event_SetBoomState at 109; its state numbers match NormalEnumClass.BoomState.
    /// </summary>
    public const byte Event_SetBoomState_R = 28;//拆弹状态：BS_NONE:未安装;BS_SETTED:已安装;BS_EXPLODED:已爆炸;BS_REMOVED:已拆除;

    public const byte Event_Headshot_R = 29;//爆头

    public const byte Event_RefreshGun = 31;//刷新武器的盃数和枪

    public const byte Event_DeleteGun = 32;//删除多余的枪

    public const byte Event_UpDownGun = 33;//上升或者下降

    public const byte Event_LeaderGun = 34;//超过或者落后于头名的枪

    public const byte Event_GunMax = 35;//满分

    public const byte Event_NotLeader = 36;//在第一但并列第一


    public const byte Event_Error = 98;//pve模式错误状态

    public const byte Event_RegisterGroundWeapon = 100;//地上的武器

    public const byte Event_PickupGroundWeapon = 101;//地上拾取武器

    public const byte Event_UseWeapon = 102;//玩家使用武器

    public const byte Event_EnterBattle = 103;

    public const byte Event_AddPoints = 104;//给枪添加点数，用于枪王模式

    public const byte Event_BeginKickout = 105;//发送踢出玩家

    public const byte Event_VoteKickout = 106;//投票踢出

    public const byte Event_ChooseTeam = 107;//房间内玩家申请加入选队伍

    public const byte Event_RoomStartGame = 108;//房间内玩家快速游戏开始

    public const byte Event_SetBoomState = 109;//设置玩家拆弹状态

    public const byte Event_FinishGame = 110;//玩家主动结束游戏

    public const byte Event_Ready     = 111;//房间内玩家进入游戏后点击准备

    public const byte Event_Chat = 112;//聊天

    public const byte Event_RoomEnterBattle = 113;

    public const byte Event_ExitBattle = 114;//玩家主动退出房间

    public const byte Event_GoingToFinish = 115;//即将结束，让客户端显示剩余时段

    public const byte Event_DirectStartGame = 116;//房间快速开始

    public const byte Event_SendGetSupply = 117;//玩家发送补给命令

    public const byte Event_LodingOk = 118;//玩家加载完成

    public const byte Event_Send_GetPlayerData = 119;//客户端发送自己的status

    public const byte Event_Send_GetCache = 120;//客户端发送读取缓存信息

    public const byte Event_Send_Ready = 121;//房间内玩家进入游戏后点击准备

    public const byte Event_Send_C4Carry = 122;//客户端通知捡起C4包

    public const byte Event_Send_PickUpGun = 123;//客户端通知拾取枪械

    public const byte Event_Send_WareHouseGuns = 124;//客户端发送枪械仓库的请求
       

    public const byte Event_TestGameOver = 199;//测试GameOver
}
