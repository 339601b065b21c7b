/*
 * Sets up the combat systems for the guide scene and exposes them through a static instance. Awake
 * records the instance, clears the player list, adds the timer, touch, drop and viewer components
 * plus the audio listener, and picks the guide combat mode only in the advanced guide scene. Start
 * then fills the object pool and spawn points and initialises the viewer, triggers, HP and fight
 * UI, with that mode last. Update ticks CombatOther each frame, and OnDestroy clears HP state and
 * the mode.
 */
using Broadcast;
using Combat.Controller;
using Combat.Data;
using static Combat.Data.CombatForm;
using Combat.Drop;
using Combat.Enum;
using Combat.Game;
using Combat.Other;
using CSUI.Core;
using Fighting;
using Lean.Touch;
using UnityEngine;

public partial class GuideCombatManager : Photon.MonoBehaviour
{
    static GuideCombatManager mInst = null;

    CombatAudio _audiolst = null;

    Combat.Drop.DropManager _dropMgr = null;

    CombatViewerManager _viewer = null;

    /// <summary>
    /// Null unless the scene is the advanced guide scene; OnDestroy checks for null before clearing
    /// it.
    /// </summary>
    CombatMode _model = null;

    WinFightUIManager _ui = null;

    private CombatTriggerEvent _trigger = null;

    private CombatOther other = null;

    private HpUIManager _hpMgr = new HpUIManager();

    /// <summary>
    /// Spawn points split by team, filled by InitPlayerPoint.
    /// </summary>
    PlayerPoint points = new PlayerPoint();

#region 外部属性

    public static GuideCombatManager Inst
    {
        get
        {
            return mInst;
        }
    }

    public CombatAudio audiolst
    {
        get { return _audiolst; }
    }

    public DropManager dropMgr
    {
        get { return _dropMgr; }
    }

    public CombatViewerManager viewer
    {
        get { return _viewer; }
    }

    public CombatMode mode
    {
        get { return _model; }
    }

    public WinFightUIManager ui
    {
        get { return _ui; }
    }

    public HpUIManager hpMgr
    {
        get { return _hpMgr; }
    }

    public FightPlayerDataManager DataMgr
    {
        get { return FightPlayerDataManager.Inst; }
    }

#endregion

    #region PhotonTimeEvent

    /// <summary>
    /// The audio object is detached from its parent before the timeout tip is shown and the room is
    /// left.
    /// </summary>
    public void OnConnectionFail(DisconnectCause cause)
    {
        if (audiolst != null)
        {
            audiolst.transform.parent = null;
        }
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.FIGHT_TIP_SERVER_TIMEOUT) }, null, null);
        LeaveRoom();
    }

    public void OnLeftRoom()
    {
        if (audiolst != null)
        {
            audiolst.transform.parent = null;
        }
    }

    /// <summary>
    /// Loads the BattleToMainMenu scene asynchronously, and only when GameRunningData exists.
    /// </summary>
    public static void LeftRoom()
    {
        if (GameRunningData.Instance != null)
        {
            GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
        }
    }

#endregion

#region 初始化与销毁相关

    void Awake()
    {
        mInst = this;
        DataMgr.ClearPlayerList();

        gameObject.AddComponent<TimerSystem>();
        gameObject.AddComponent<LeanTouch>();

        _audiolst = CombatAudio.CreateAudioListen();
        _dropMgr = gameObject.AddComponent<DropManager>();
        _viewer = gameObject.AddComponent<CombatViewerManager>();
        if (GuideManager.Inst.IsAdvancedGuideScene())
        {
            _model = CombatModeFactory.Select("Guide");
        }
        _trigger = new CombatTriggerEvent();
        other = new CombatOther();
    }

    void Start()
    {
        // The pool and spawn points come first; the mode is initialised last, after the fight UI
        // window is shown and cached in _ui.
        InitPool();
        InitPlayerPoint();
        _viewer.Init(); 
		_trigger.InitEvent();
        _hpMgr.Init();//血量初始化
        UIManager.GetInstance().ShowWindow(HudType.winFightUIManage, null);
        _ui = (WinFightUIManager)UIManager.GetInstance().GetGameWindow(HudType.winFightUIManage);
        other.Init();
        if (GuideManager.Inst.IsAdvancedGuideScene())
        {
            _model.Init();//房间加载后初始化model
        }
    }

    void Update()
    {
        if (other != null)
        {
            other.OnUpdate();
        }
    }

    void OnDestroy()
    {
        _hpMgr.Clear();
        if (_model != null)
        {
            _model.Clear();
        }
        
        StopAllCoroutines();
    }
#endregion

    public void StartJudgeViewer()
    {
        _ui.pvp.OnSelfDie();
        _ui.pvp.Clear();
    }

    public PlayerPoint.Point GetPoint(int ownerID, FightTeam team)
    {
        // ownerID wraps over the team's points; for example, ownerID 7 with three TeamA points
        // gives index 1. An empty list makes the modulo divide by zero.
        int index = 0;
        if (team == FightTeam.TeamA)
        {
            index = ownerID % points.teama.Count;
            return points.teama[index];
        }
        else
        {
            index = ownerID % points.teamb.Count;
            return points.teamb[index];
        }
    }

    /// <summary>
    /// 初始化实例化点集合
    /// </summary>
    private void InitPlayerPoint()
    {
        //初始化玩家出生点--这里是所有出生点的父物体的名字(需要按照实际游戏中出生点的容器的名字做相应修改)
        var spawnPointsMother = GameObject.Find(BattleNormalConst.RoomSpawnPointsMother);
        // Without the named parent object, both spawn lists stay empty.
        if (spawnPointsMother == null)
        {
            return;
        }
        //取出所有的SpawnPoint，按队伍区分
        BattleSpawnPoint[] arrSpawnPoints = spawnPointsMother.GetComponentsInChildren<BattleSpawnPoint>();
        for (int i = 0; i < arrSpawnPoints.Length; i++)
        {
            // Any team other than TeamA goes to teamb.
            if (arrSpawnPoints[i].targetTeam == TeamMark.TeamA)
            {
                points.teama.Add(new PlayerPoint.Point(arrSpawnPoints[i].transform));
            }
            else
            {
                points.teamb.Add(new PlayerPoint.Point(arrSpawnPoints[i].transform));
            }
        }
    }

    public void InitPool()
    {
        //先初始化子弹和效果
        Vector3 pos = Vector3.one * 2000;
        // Warms the pool with 20 bullets and ten of each hit effect, all created at (2000, 2000,
        // 2000).
        for (int i = 0; i < 20; i++)
        {
            GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "bullet1", pos, Quaternion.identity);                      
        }
        for (int i = 0; i < 10; i++)
        {
            GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "penxue_red_new", pos, Quaternion.identity);         
        }
        for (int i = 0; i < 10; i++)
        {
            GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "smoke_hit", pos, Quaternion.identity);     
        }
    }
}
