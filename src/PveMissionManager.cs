/*
 * Runs a PVE mission as a series of components. Init loads the mission data, the player spawn, the
 * star rating rules and the component ids, then BeginMission creates the first component. Update
 * ticks the current component and the statistics only while State is MSBegin. Each later
 * BeginMission call removes the current component and loads the next; when the list runs out,
 * AccountResult waits two seconds, sets State to MSOver and broadcasts the result. This same
 * object receives that broadcast in RoundResult, which raises ENDROUND.
 */
using System;
using System.Collections.Generic;
using UnityEngine; 
using Combat;

/// <summary>
/// pve关卡体
/// </summary> 
public class PveMissionManager : MonoBehaviour
{
    public static PveMissionManager Instance;

    public static int CurMissionId;
    public static int CurModeId;

    /// <summary>
    /// 掉落用
    /// </summary>
    public int MonsterId;

    private Pvemission _missionData;
    private List<StarRateBase> _rateList;
    [HideInInspector]
    public Vector3 PlayerBornPos;
    [HideInInspector]
    public Vector3 PlayerBornRot; 
    public MissionState State;
    public AudioSource MusicSource;
    public AudioSource EvrSource;

    private List<int> _compIdArr;

    private int _missionIndex;
    private int _curCompId;

    private PveMissionComponent _curComponent;

    public bool IsWin;

    public Pvemission MissionData
    {
        get { return _missionData; }
    }

    public PveMissionComponent CurComponent
    {
        get
        {
            return _curComponent;
        }
    }

    void Awake()
    {
        // Instance points at the manager that woke most recently; OnDestroy clears it.
        Instance = this;
    }

    public void Init(int missionId)
    {
        IsWin = false;

        MonsterId = 100;

        _missionData = XmlsManager.Inst.pvemission.getDataById(missionId);
        _missionIndex = 0;
        // Must run before BeginMission, which reads _compIdArr. It also reads the first entry, so
        // misComp needs at least one id.
        GetCompIds();
        PlayerBornPos = FightTools.ParseVec(_missionData.rolePos);
        PlayerBornRot = FightTools.ParseVec(_missionData.roleRot); 
        BuildStarRate();
        StatisticsManager.Instance.Reset();
        BeginMission();
        // The result arrives through a two-second timer in AccountResult, so this listener is in
        // place before the broadcast.
        Broadcast.BroadcastMsg.Instance.AddListener<GameResult>(BOTMsg.BotResult.ToString(), RoundResult);
    }

    void Update()
    {
        if (State == MissionState.MSBegin)
        {
            if (_curComponent != null)
            {
                _curComponent.Update();
            }
            StatisticsManager.Instance.Update();
        }
    }

    /// <summary>
    /// 根据数据配置评星规则定义
    /// </summary> 
    public void BuildStarRate()
    {
        _rateList = new List<StarRateBase>();
        int[] starIds = _missionData.starIds;
        if (starIds != null)
        {
            foreach (int id in starIds)
            {
                Pveratedata rateData = XmlsManager.Inst.pveratedata.getDataById(id);
                if (rateData != null)
                {
                    StarRateBase rate = StarRateHelper.Instance.CreateRate(rateData);
                    if (rate != null)
                    {
                        _rateList.Add(rate);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 播放死亡动画或过开门关通知后做的效果
    /// </summary>
    public void AccountResult(bool isWin)
    {
        // The delay is in milliseconds: 2000 means two seconds.
        TimerSystem.Inst.AddTimer(2000, () =>
        { 
            IsWin = isWin;
            if (isWin)
            {   //过关了才有评星
                List<StarRateBase> list = new List<StarRateBase>();
                foreach (StarRateBase rate in _rateList)
                {
                    if (rate.CheckCondition())
                    {
                        list.Add(rate);
                    }
                }
            } 
            // MSOver stops Update from ticking the component and the statistics.
            State = MissionState.MSOver;
            // A win is sent as team A's win and a loss as Quit.
            Broadcast.BroadcastMsg.Instance.Broadcast<GameResult>(BOTMsg.BotResult.ToString(), isWin ? GameResult.TeamA_Win : GameResult.Quit); 
        });
    }

    /// <summary>
    /// 回合制判断输赢
    /// </summary> 
    protected virtual void RoundResult(GameResult result)
    {
        // Any result other than TeamA_Win counts as a Team B win, including the Quit sent by
        // AccountResult for a loss.
        if (result == GameResult.TeamA_Win)
        { 
            PhotonTool.round.winTeam = FightTeam.TeamA;
            PhotonEventCall.onEventCall(PhotonEvent.ENDROUND,null);
            Broadcast.BroadcastMsg.Instance.Broadcast(PLAYER_DAMAGE_MSG.MAIN_ROLE_GAMEOVER.ToString());
        }
        else
        {
            PhotonTool.round.winTeam = FightTeam.TeamB;
            PhotonEventCall.onEventCall(PhotonEvent.ENDROUND, null);
        }
    }

    /// <summary>
    /// 开始一个剧情
    /// </summary>
    public void BeginMission()
    { 
        //如果关卡已完结，发出完结
        if (_missionIndex >= _compIdArr.Count)
        {
            // For example, with misComp {11, 12}, the first call loads 11, the second loads 12 and
            // the third reports a win.
            AccountResult(true);
            return;
        } 
        _curCompId = _compIdArr[_missionIndex]; 
        if (_curComponent != null)
        {
            // The previous component is removed before the next one is loaded.
            _curComponent.Remove();
        }
        Pvemissioncomp compData = XmlsManager.Inst.pvemissioncomp.getDataById(_curCompId);
        if (compData != null)
        {
            _curComponent = new PveMissionComponent(compData);
        }
        // The index moves on even when no component data exists for the id.
        _missionIndex += 1;
    }

    private void GetCompIds()
    {
        _compIdArr = new List<int>();
        int[] arr = _missionData.misComp;
        for (int i = 0; i < arr.Length; i++)
        {
            _compIdArr.Add(arr[i]);
        }
        _curCompId = _compIdArr[0];
    }

    void OnDestroy()
    {
        // Over resets PveAIManager's singleton, so a new mission needs PveAIManager.Init again.
        PveAIManager.Instance.Over();
        Instance = null;
        Broadcast.BroadcastMsg.Instance.ReleaseListener<GameResult>(BOTMsg.BotResult.ToString(), RoundResult);
    }
}
