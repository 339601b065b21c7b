/*
 * Holds per-round match state: team counts, elapsed time, round state, first-kill and kill-target
 * values, and bomb placement and carrier data. Clear returns the counters, round state and bomb
 * carrier to their starting values. isLocal uses the last joined room's game mode to tell whether
 * the round runs outside the listed server-driven modes.
 */
using Photon;
using UnityEngine;
using Interface;
public class RoundData:ObjDebug,IClear
{
    //*****************************有服务器的游戏模式***********************
    //-----服务器控制角色复活
    public bool serverReborn = false;



    //是否接受到服务器发过来收集玩家信息的结果
    public bool receivePlayerDataComplete = false;

    FightTeam _winTeam;
    //设置值
    public FightTeam winTeam { get { return _winTeam; } set { Log("winTeam -> " + value); _winTeam = value; } }//网络下有效  
    public FightTeam selfTeam = FightTeam.TeamB;
    //*******************************血战模式专属
    //当前回合的状态
    public RoundState state;
    //*****************************

    //回合结束有人赢了，关闭战斗结算的面板之前不再重新开始回合了
    public bool readyWinClose=false;

    /***********玩家信息***********/
    //红队数量（包括电脑）
    public int aTeamNum;
    //蓝队数量（包括电脑）
    public int bTeamNum;

    //当前对局回合已经过时间
    public int roundTime;
    int _waitTime;
    public int waitTime { get { return _waitTime; } set { _waitTime = value; } }

    public float fightbeforetime;

    //是否是第一个击杀
    bool firstKill = true;

    int winKillNum;

    /***********c4数据***********/

    //安装c4的区域
    int c4InstallArea = -1;
    /// <summary>
    /// 安装c4的区域 -1表示没有在炸弹点
    /// </summary>
    public int C4InstallArea
    {
        get { return c4InstallArea; }
        set
        {
            c4InstallArea = value;
        }
    }
    /// <summary>
    /// 玩家是否处于安装c4区域 0 not is; 1 at A; 2 at B
    /// </summary>
    public int C4IsInArea { get; set; }
    int _c4Planter;
    /// <summary>
    /// 激活c4的玩家
    /// </summary>
    public int c4Planter { get { return _c4Planter; } }
    int _c4Owner = -1;
    /// <summary>
    /// 谁拆弹或者获取了c4-1表示没有人
    /// </summary>
    public int c4Owner
    {
        get
        {
            return _c4Owner;
        }
        // Every set broadcasts DataKit, including assignments that leave the owner unchanged.
        // Example: setting 7 and then -1 leaves c4Owner at -1 and c4Planter at 7.
        set
        {

            if (_c4Owner != value)
            {
                _c4Owner = value;
                if (_c4Owner != -1)
                {
                    _c4Planter = _c4Owner;
                }
            }
            EventNotify.Broadcastmsg(MsgType.DataKit); 
        }
    }
    public bool isLocal
    {
        get
        {
            // True for any mode outside this list of codes, including a mode the list does not
            // name.
            return PhotonTool.lastRoomData.gameMode != "Tr" && PhotonTool.lastRoomData.gameMode != "Trb" && PhotonTool.lastRoomData.gameMode != "Gost" && PhotonTool.lastRoomData.gameMode != "Ttrb"
             && PhotonTool.lastRoomData.gameMode != "Gtrb" && PhotonTool.lastRoomData.gameMode != "Inf" && PhotonTool.lastRoomData.gameMode != "Vinf" && PhotonTool.lastRoomData.gameMode != "Anni"
              && PhotonTool.lastRoomData.gameMode != "Ganni" && PhotonTool.lastRoomData.gameMode != "Trb5v5";
        }
    }
    public void Reset()
    {

    }

    public int WinKillNum
    {
        get { return winKillNum; }
        set { winKillNum = value; }
    }
    public bool FirstKill
    {
        get
        {
            return firstKill;
        }
        set
        {
            firstKill = value;
        }
    }
    public void Clear() 
    {
        receivePlayerDataComplete = false;
        aTeamNum = 0;
        bTeamNum = 0;
        roundTime = 0;
        FirstKill = true;
        // Writes the field directly, so clearing the owner here sends no DataKit broadcast and
        // leaves c4Planter unchanged; winTeam, waitTime and WinKillNum are also left as they were.
        _c4Owner = -1;
        state= RoundState.WaitForRoom; 
    }
    public override string ToString()
    {
        return string.Format("[RoundData:roundTime={0}, aTeamNum={1}, bTeamNum={2},state={3}, c4Owner={4}, isLocal={5}]", roundTime, aTeamNum, bTeamNum, state, c4Owner, isLocal);
    }
}
