/*
 * Builds and drives the fight HUD for this set of game modes. Init loads the controller, achieve,
 * skada, headshot and buff parts beside the base parts, and wires the shoot button in Foot mode.
 * The progress display takes its target from the map or mode data and is refreshed from the shared
 * round data. OpenFightGameOver moves the HUD parts off screen and opens the report and reward
 * windows, creating each only once.
 */
using UnityEngine;
using UIFight.Part;

public class UIFightModeATH : UIFightModeBase
{
    [System.NonSerialized]
    public UIFightAchieve achieve;
    [System.NonSerialized]
    public UIFightSkada skada;
    public PartPlayerAtt playerAtt = new PartPlayerAtt();

    protected Transform root;
    protected UIFightBatlleReport result;

	public UIFightBattleResultReward ResultReward;

    PartQuaHeadshot headShot = new PartQuaHeadshot();

	public GameObject btn_shoot_ball;

    public override void Init(GameObject ctrlRoot)
    {
        root = transform.parent;
        playerAtt.Init();
        // The controller is loaded under ctrlRoot and initialised before base.Init runs.
        uictrl = UIFightController.Load(ctrlRoot).GetComponent<UIFightController>();
        uictrl.Init();

        base.Init(ctrlRoot);

        GameObject go = UIFightAchieve.Load(this.gameObject);
        achieve = go.GetComponent<UIFightAchieve>();
        achieve.Init();
        InitFightSkada();

		ShowScoreRemind();
        headShot = new PartQuaHeadshot();
        headShot.Init(gameObject);

        BuffUIManager.Load(transform);
		// OnClick casts the combat mode to CombatModeFootball, and the button is hooked only in
		// Foot mode.
		if(PhotonTool.lastRoomData.gameMode == "Foot")
		{
			UIEventListener.Get(btn_shoot_ball).onClick = OnClick;
		}
    }
    //初始化通用进度
    public override void InitFightProgress()
    {
        Modes modes = XmlsManager.Inst.modes.getDataById(PhotonTool.lastRoomData.modeID);
        if (modes != null)
        {
            progress.Init();
            if (PhotonTool.lastRoomData.gameMode == "AthS" || PhotonTool.lastRoomData.gameMode == "GkS")
            {
                // The target is the data value of the first of the three map clearance flags that
                // equals 1; for example, clearance1 = 0 and clearance2 = 1 gives data2. With no
                // map, or no flag set, it stays 0.
                int i = 0;

                Aimap map = Combat.Game.CombatModeBOT.CurMap;
                if (map != null)
                {
                    if (map.clearance1 == 1)
                        i = map.data1;
                    else if (map.clearance2 == 1)
                        i = map.data2;
                    else if (map.clearance3 == 1)
                        i = map.data3;
                }

                progress.SetData(i.ToString(), 0, 0, S2DateTime(modes.limitTime));
                PhotonTool.round.WinKillNum = i;
            }
            else
            {
                // A non-zero succeedCount replaces the shown target, but WinKillNum is always set
                // from modes.parameter.
                if (PhotonTool.lastRoomData.succeedCount != 0)
                    progress.SetData(PhotonTool.lastRoomData.succeedCount.ToString(), 0, 0, S2DateTime(modes.limitTime));
                else
                    progress.SetData(modes.parameter.ToString(), 0, 0, S2DateTime(modes.limitTime));
                PhotonTool.round.WinKillNum = modes.parameter;
            }
        }
    }
    //初始化通用玩家信息
    public override void InitFightTeamPlayer()
    {
        teamPlayer.Init();
		teamPlayer.SetData(9, 1, 12, 0);

    }
    protected virtual void InitFightSkada()
    {
        skada = UIFightSkada.Load(this.gameObject).GetComponent<UIFightSkada>();
        if (skada != null) skada.Init();
    }
    //刷新通用进度
    public override void RefreshFightProgress()
    {
        RoundData data = PhotonTool.round;
        // A negative round time is clamped in the shared RoundData itself, not just for display.
        // The first argument is null rather than a count.
        if (data.roundTime <= 0) data.roundTime = 0;
        progress.SetData(null, data.aTeamNum, data.bTeamNum, S2DateTime(data.roundTime));
    }

    //Pver result
    public override IUIFightVRComponent OpenFightGameOver(object[] gameover, bool isWin)
    {
        OnCloseOtherWin();

        // The report window is loaded and initialised on the first call only; later calls reuse
        // it.
        if (result == null)
        {
            GameObject go = UIFightBatlleReport.Load(this.gameObject);
            if (go != null)
                result = go.GetComponent<UIFightBatlleReport>();

            if (result != null)
                result.Init();
        }
        if (progress != null)
        {
            // HUD parts are hidden by moving them 10000 units along x rather than by deactivating
            // them.
            progress.croot.transform.localPosition = Vector3.right * 10000;
        }

        if (teamPlayer != null)
        {
            teamPlayer.croot.transform.localPosition = Vector3.right * 10000;
        }
        if (PhotonTool.pvp.uibase != null)
        {
            PhotonTool.pvp.uibase.transform.localPosition = Vector3.right * 10000;
        }
        //prize  获胜宝箱
        if (ResultReward == null)
        {
            GameObject go = UIFightBattleResultReward.Load(gameObject);
            if (go != null)
                ResultReward = go.GetComponent<UIFightBattleResultReward>();

            if (ResultReward != null)
                ResultReward.Init();


            // The link to the report is made only in the call that creates the reward.
            if (result != null)
                result.mUIFightBattleResultReward = ResultReward;

        }
        if (result != null)
            result.ShowServerFightResult(gameover, null);
        // Returns null if the report prefab yields no UIFightBatlleReport.
        return result;
    }

    public override void OnOpenOtherWin()
    {
        base.OnOpenOtherWin();
        // Moves the player attribute panel off screen while another window is open;
        // OnCloseOtherWin puts it back through RefreshPosition.
        playerAtt.root.transform.localPosition = Vector3.right * 10000;
    }
    public override void OnCloseOtherWin()
    {
        base.OnCloseOtherWin();
        playerAtt.RefreshPosition();
    }
    public override void OnSelfReborn()
    {
        base.OnSelfReborn();
        // Respawning also closes other windows, which restores the player attribute panel.
        OnCloseOtherWin();
    }

    public override void OnSelfDie()
    {
        base.OnSelfDie();
    }

    public static GameObject Load(GameObject root)
    {
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModeATH", typeof(GameObject)) as GameObject;
        go = Instantiate(go) as GameObject;
        go.transform.parent = root.transform;
        ExpandTools.Reset(go.transform);
        return go;
    }


	public void OnClick(GameObject go)
	{
		(Combat.CombatManager.Inst.mode as Combat.Game.CombatModeFootball).SendBallShoot();
	}

    /// <summary>
    /// Shows the window's score reminder (the RemindEffectLogic label under it), when the window has one.
    /// </summary>
    void ShowScoreRemind()
    {
        // Passing true includes inactive children, which is needed because the object is looked up
        // in order to activate it.
        RemindEffectLogic remind = gameObject.GetComponentInChildren<RemindEffectLogic>(true);
        if (remind != null)
        {
            remind.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs from the component's Inspector context menu to fill the team player and progress
    /// references from this transform.
    /// </summary>
    [ContextMenu("InitPartTeamPlayer")]
    void InitPartTeamPlayer()
    {
        teamPlayer.EditorAutoGetAtt(transform);
        progress.EditorAutoGetAtt(transform);
    }
}
