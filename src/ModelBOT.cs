/*
 * Runs a fight mode played against AI bots. Init spawns the BOTManager prefab and gives it the
 * scene's patrol points. The first completed respawn attaches a disabled BOTBase to the local
 * controller and registers it on team A. After that, Update copies the controller's position and
 * view rotation into that bot's fight data each frame. The bot manager starts with the server's
 * game-start message and ends at the match end. The winner is then worked out locally from the two
 * team counts.
 */
using UnityEngine;
using Fighting;
//以人机为主的交互
public class ModelBOT : BasicModelControl, Interface.Fight.IBasicModel
{
    private bool isReStart = false;
    /// <summary>
    /// Null until the first PlayerSelfRebornComplete. Update skips its work while it is null.
    /// </summary>
    private BOTBase _bot;
    public ModelBOT()
    {
        //设置本地信息
        PhotonTool.lastRoomData.ModeType = FightModeType.Ath;
    }

    public static Aimap CurMap = null;
    /// <summary>
    /// The base init runs first. The BOTManager prefab is then loaded from Resources and
    /// instantiated, and it receives the scene object named "PartolPoints".
    /// </summary>
    public override void Init()
    {
        base.Init();

        //加载BOTManager
       Object obj= Resources.Load("Prefabs/BOT/BOTManager");
       BOTManager botmanager = (Object.Instantiate(obj) as GameObject).GetComponent<BOTManager>();
       botmanager.PartolPoints = GameObject.Find("PartolPoints");

	}
    /// <summary>
    /// The layer is set on every respawn, but the AI component is added only while MainRoleData is
    /// null, which is the first time. The component starts disabled and not invincible. It shares
    /// the fight data of the controller's photon owner, is forced onto TeamA and joins TeamAList.
    /// </summary>
    public override void PlayerSelfRebornComplete()
    {
        
        base.PlayerSelfRebornComplete();
        //设置layer
        NewRoom.RoomManager.Inst.ctrl.gameObject.layer = (int)Layer.BOT;
        //加载ai脚本
        if (BOTManager.Instance.MainRoleData == null) 
        {
            _bot = NewRoom.RoomManager.Inst.ctrl.gameObject.AddComponent<BOTBase>();
            _bot.enabled = false;
            _bot.IsInvincible = false;
            BOTManager.Instance.MainRoleData =Fighting.FightPlayerDataManager.Inst.GetPlayer(NewRoom.RoomManager.Inst.ctrl.photonView.ownerId);
            _bot.FightData = BOTManager.Instance.MainRoleData;
            _bot.FightData.team = FightTeam.TeamA;
            _bot.FightData.icon = BOTManager.Instance.MainRoleData.icon;
            BOTManager.Instance.TeamAList.Add(_bot);
     
        }
    }

    /// <summary>
    /// Each frame the bot's fight data mirrors the transform position and the rotation of the
    /// controller's lookat object.
    /// </summary>
    public override void Update()
    {
        if (_bot != null)
        {
            _bot.FightData.position = _bot.transform.position;
            _bot.FightData.rotation = NewRoom.RoomManager.Inst.ctrl.lookat.transform.rotation;
        }
    }
    /// <summary>
    /// 切换本地玩家队伍
    /// </summary>
    /// <param name="data"></param>
    public override void OnSetTeam(object[] data)
    {
        // Like the other modes, this applies only for the local player. It sets no FirstKill and
        // starts no countdown, and when the switch flag is set it unpauses the watch.
        int localId = (int)data[0];
        bool isSw = (bool)data[1];
        byte state = (byte)data[2];
        int roundTime = (int)data[3];
        int team1Num = (int)data[4];
        int team2Num = (int)data[5];
        //车队赛没有服务器强制切队
        if (localId == PhotonNetwork.player.ID)
        {
            PhotonTool.roundState = (RoundState)state;
            PhotonTool.round.aTeamNum = team1Num;
            PhotonTool.round.bTeamNum = team2Num;
            PhotonTool.round.roundTime = roundTime;
            if (isSw)
            {
                //从原本的位置获取数据
                NewRoom.RoomManager.Inst.watch.pause = false;
            }
            //拉取游戏回放,拉取游戏中展示过改变过的武器
            Send_GetRpcCache();
        }
    }
    /// <summary>
    /// The whole ready-window handling is skipped once the match has ended. Unlike the other modes,
    /// no round wait timer is started here.
    /// </summary>
    public override void OnShowReadyWinEnd()
    {
        if (PhotonTool.roundState != RoundState.TotalEnded)
        {
            
            if (isReStart == false)
            {
                base.OnShowReadyWinEnd();//默认第一次进入游戏开始调用
                isReStart = true;
            }
            else
            {
                OnSelfReborn();
                ChangeFireMove(true, true);
                ChangeSpawnedLocking(true);
            }
        }
       
    }
    /// <summary>
    /// After the base respawn, the bot's spawn-lock display is turned on.
    /// </summary>
    public override void OnSelfReborn()
    {
        base.OnSelfReborn();
        _bot.ShowSpawnedLocking(true);
      
    }
    /// <summary>
    /// The base death runs first, and the waiting-for-others flag is then cleared.
    /// </summary>
    public override void OnSelfDie()
    {
        base.OnSelfDie();
        GameStaticData.isShowWaittingOther = false;
    }
    public override void OnSelfDieComplete()
    {
        // Respawns only if the round is not totally ended and the bot game is not over.
        if (PhotonTool.roundState != RoundState.TotalEnded && !BOTManager.Instance.GameEnd)
        {
            ChangeFireMove(false, false);
            OnShowReadyWin(new object[] { 10 });
        }
    }
    /// <summary>
    /// Replaces the base round end: fire and movement are locked and the self-death path runs.
    /// </summary>
    public override void RoundEnd()
    {
        ChangeFireMove(false, false);
        OnSelfDie();
    }

    /// <summary>
    /// The packed counts are not read. The round end only locks the player, runs the death path and
    /// clears isReceiveGameStart.
    /// </summary>
    public override void OnRoundEnd(object[] data)
    {
        ChangeFireMove(false, false);
        OnSelfDie();
        isReceiveGameStart = false;
    }

    /// <summary>
    /// The audio object is detached from its parent when the room manager exists. The bot game is
    /// then ended before the result is computed.
    /// </summary>
    public override void OnTotalRoundEnd(object[] data)
    {
        if (NewRoom.RoomManager.Inst != null)
        {
            NewRoom.RoomManager.Inst.audiolst.transform.parent = null;
        }

        BOTManager.Instance.EndGame();
        // TeamA wins only with a strictly higher count, so a tie such as 5 and 5 goes to TeamB.
        PhotonTool.round.winTeam = PhotonTool.round.aTeamNum > PhotonTool.round.bTeamNum ? FightTeam.TeamA : FightTeam.TeamB;
        GameStaticData.PVPIsWin = PhotonTool.round.winTeam == PhotonTool.round.selfTeam;
        EventNotify.Broadcastmsg(Message.UI_PVP_GAME_TotalEnd, data, GameStaticData.PVPIsWin);
    }
    /// <summary>
    /// The bot manager starts only after the base handles the message, and only if the match has
    /// not ended.
    /// </summary>
    public override void OnGameStarFromServer(object[] data)
    {
        base.OnGameStarFromServer(data);
        if (PhotonTool.roundState != RoundState.TotalEnded)
        {
            BOTManager.Instance.StartGame();
        }
    }
}
