/*
 * Runs the PVE mission mode. On Init it spawns the mission manager, preloads zombie audio and
 * starts the AI and skill systems. When the local player spawns, it wraps their character in an AI
 * component so the mission AI can treat it as the main role. The start flow is turned around:
 * OnGameStarFromServer only opens a 10-second ready window, and closing it runs the base game
 * start. The first close runs the base ready-window end, and each later close acts as a rebirth.
 */
using static Common;
using Fighting;
using UnityEngine;
using Interface.Fight;

public class ModelPve : BasicModelControl ,IBasicModel
{
    /// <summary>
    /// Set after the first ready window closes. Later closes rebirth the player instead of running
    /// the base start.
    /// </summary>
    private bool isReStart;                //判断是否重开
    BOTBase _bot;
    public ModelPve()
    {

    }

    /// <summary>
    /// Shared by all instances, and null until some other code assigns it.
    /// </summary>
    public static Aimap CurMap = null;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();
        // The prefab must contain a PveMissionManager. The AI manager is initialised before the
        // mission, which starts from the current mission id.
        var go = GameObject.Instantiate(Resources.Load("Prefabs/MissionManager")) as GameObject;
        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "zombie_dog");
        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "zombie_man01");
        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "zombie_woman");
        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "zombie_fat");
        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "man");

        ProxySkill.Instance.Init();

        var mgr = go.GetComponent<PveMissionManager>();
        PveAIManager.Instance.Init();
        mgr.Init(PveMissionManager.CurMissionId);
    }

    public override void PlayerSelfRebornComplete()
    {
        base.PlayerSelfRebornComplete();
        NewRoom.RoomManager.Inst.ctrl.gameObject.layer = 17;
        // The main role wrapper is made only once. Later rebirths reuse it.
        if (PveAIManager.Instance.MainRole == null)
        {
            var roldAi = NewRoom.RoomManager.Inst.ctrl.gameObject.AddComponent<PveAIBase>();
            PveAIManager.Instance.TeamDic[TeamName.A].Add(roldAi);
            PveAIManager.Instance.TeamDic[TeamName.All].Add(roldAi);
            // The wrapper is bound to the local player's fight record, moved to team A with 1000
            // hp and added to both team lists. It stays disabled, so it doesn't act as AI itself.
            roldAi.FightData = FightPlayerDataManager.Inst.GetPlayer(NewRoom.RoomManager.Inst.ctrl.photonView.ownerId);
            roldAi.FightData.team = FightTeam.TeamA;
            roldAi.FightData.maxHp = 1000;
            roldAi.FightData.curHp = 1000;
            PveAIManager.Instance.SetMainRole(roldAi);
            roldAi.enabled = false;
            roldAi.AddBuffManager();
        }
        // Each local rebirth, first or later, sets the mission state to MSBegin.
        PveMissionManager.Instance.State = MissionState.MSBegin;
    }

    /// <summary>
    /// Left empty, so nothing from the base update runs in this mode.
    /// </summary>
    public override void Update()
    {

    }

    /// <summary>
    /// 设置队伍列表
    /// </summary>
    public override void OnSetTeam(object[] data)
    {
        int visitorId = (int)data[0];
        bool isPlayAni = (bool)data[1];
        byte roundstate = (byte)data[2];
        int duration = (int)data[3];
        int aNum = (int)data[4];
        int bNum = (int)data[5];
        if (visitorId == PhotonNetwork.player.ID)
        {
            PhotonTool.roundState = (RoundState)roundstate;
            PhotonTool.round.aTeamNum = aNum;
            PhotonTool.round.bTeamNum = bNum;
            PhotonTool.round.roundTime = duration;
            // The spawn point is rebuilt from the mission manager's stored position and Euler
            // rotation each time this runs for the local player.
            if (NewRoom.RoomManager.Inst != null)
            {
                GameObject Born = new GameObject("PlayerBorn");
                Born.transform.position = PveMissionManager.Instance.PlayerBornPos;
                Born.transform.rotation = Quaternion.Euler(PveMissionManager.Instance.PlayerBornRot.x,
                    PveMissionManager.Instance.PlayerBornRot.y, PveMissionManager.Instance.PlayerBornRot.z);
                NewRoom.RoomManager.Inst.selfPoint = new NewRoom.SwapPoint(Born.transform);
            }
            if (isPlayAni)
            {
                NewRoom.RoomManager.Inst.watch.pause = false;
            }

            this.Send_GetRpcCache();
        }
    }
    public override void OnShowReadyWinEnd()
    {
        // Base game start runs every time the ready window closes, before the restart check.
        base.OnGameStarFromServer(new object[]{0});
        if (PhotonTool.roundState != RoundState.TotalEnded)
        {
            if (!this.isReStart)
            {
                base.OnShowReadyWinEnd();
                this.isReStart = true;
                
            }
            else
            {
                OnSelfReborn();
                ChangeFireMove(true, true);
                ChangeSpawnedLocking(true);
            }
        }
        // Runs on every close, even after the total round end.
        WaitCountTimeFinish();
    }

    //收到自己已经死亡的信息
    public override void OnSelfDie()
    {
        base.OnSelfDie();
        // No waiting-for-others screen is shown after death in this mode.
        GameStaticData.isShowWaittingOther = false;
    }
    //本地角色复活
    public override void OnSelfReborn()
    {
        FightEventManager.Instance.DispatchEvent("51", new object[] { "1" });
        NewRoom.RoomManager.Inst.ctrl.controller.movement.ReSetSpeedBuff();

        // Each rebirth creates buff 101001 and clears the AI manager's role-death flag. The base
        // rebirth is not called.
        BuffFactory.CreateBuff(101001,1,0);
        PveAIManager.Instance.RoleDie = false;
    }
    //本地玩家死亡完成
    public override void OnSelfDieComplete()
    {

    }
    public override void RoundEnd()
    {
        // Both round-end paths disable firing and moving and run the local death handling. Only
        // OnRoundEnd also clears the game-start received flag.
        ChangeFireMove(false, false);
        OnSelfDie();
    }

    public override void OnRoundEnd(object[] data)
    {
        ChangeFireMove(false, false);
        OnSelfDie();
        isReceiveGameStart = false;
    }
    public override void OnTotalRoundEnd(object[] data)
    {
        // The win flag comes from the mission manager and is set before the base total-end
        // handling reads it.
        GameStaticData.PVPIsWin = PveMissionManager.Instance.IsWin;
        base.OnTotalRoundEnd(data);
        EventNotify.Broadcastmsg(EventNotifyKey.IsWin, data, GameStaticData.PVPIsWin);

    }
    public override void OnGameStarFromServer(object[] data)
    {
        // Opens the 10-second ready window instead of starting the game. The start happens in
        // OnShowReadyWinEnd.
        base.OnShowReadyWin(new object[]{10});
    }
}
