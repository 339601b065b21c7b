/*
 * Holds client state for e-sports matches: selection and schedule data, the current room, cached
 * server messages, pending tips and battle score info. The State property drives the flow, and
 * setting it to End also resets JudgePlayer's mode to None. OnESFightEnd moves State on after a
 * fight according to roomData.lastFight and drops the room. OnMatchEnd marks the room as its last
 * fight and ends. ESWinData stores match infos by id, and NodeESTip holds one match's countdown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Combat.Data;

public class DataManagerESport {

    public ESWinData winData;

    public int curMatchId;

    public bool enableFight;

    public ESRoomData roomData;

    public MsgESStartFight fightData;
    private EESState state;

    public bool needToMatch ;

    public MsgMatchTime msgMatchTimeCache;

    public MsgESGetReward msgGetRewardCache;

    public MsgUnfinishMatch msgESUnfinishCache;//未完成赛事返回
    //是否正在电竞战场内
    public bool isESFight ;

    public Dictionary<int, NodeESTip> esTipNodes = new Dictionary<int, NodeESTip>();

    /// <summary>
    /// 10 is only the initial capacity; the queue can grow past it.
    /// </summary>
    public Queue<NodeESTip> queueESTopTips = new Queue<NodeESTip>(10);

    public ESQuickMatchWinData winDataQuickMatch;

    public EESMatchType winStartType = EESMatchType.RT;
    public int serverId = 10001;


    public ESprotBattleInfo mBattleScoreInfo=new ESprotBattleInfo();
    public ESprotBattleInfo BattleScoreInfo { get { return mBattleScoreInfo; } }

    public EESState State {
        get { return state; }
        // Every assignment, including the ones made inside this class, goes through this side
        // effect.
        set {
            state = value;
            if (state == EESState.End)
            {
                JudgePlayer.Inst.mode = Combat.Enum.Judge.None;
            }
        }
    }

    /// <summary>
    /// Returns the first tip with need5MinTip set, in the dictionary's enumeration order, or null
    /// if there is none.
    /// </summary>
    public NodeESTip GetESNeedNodifyNode() {
        NodeESTip node = null;
        foreach(NodeESTip  tip in esTipNodes.Values){
            if(tip.need5MinTip){
                node = tip;
                break;
            }
        }
        return node;
    }

    public void ClearWinData() {
        winData = null;
    }


    public void OnESFightEnd() {
        // An offline last room returns early and leaves State and roomData untouched.
        if(PhotonTool.lastRoomData.offline) {
            ///主动退出战斗
            return;
        }
        // If State is not MatchSuccess or End and the room is not its last fight, State becomes
        // WaitForNext. A last-fight room ends the flow. With no room, or with a non-last room
        // while in MatchSuccess or End, nothing changes; for example, MatchSuccess with lastFight
        // false keeps everything.
        if (State != EESState.MatchSuccess && roomData != null && !roomData.lastFight && State != EESState.End) {
            State = EESState.WaitForNext;
            ClearRoomData();
        }
        else if (roomData != null && roomData.lastFight)
        {
            State = EESState.End;
            ClearRoomData();
        }
    }

    public void SetRoomData(ESRoomData data) {
        roomData = data;
        
    }

    public void ClearRoomData() {
        roomData = null;
    }

    public void OnMatchEnd() {
        // Needs roomData to be set; with null it throws before State is changed.
        roomData.lastFight = true;
        State = EESState.End;
    }
}

public class ESWinData {
    
    /// <summary>
    /// 当前选中的赛程ID
    /// </summary>
    public int curSelectMatchId;

    /// <summary>
    /// 服务器本地时间
    /// </summary>
    public DateTime serverTime;

    /// <summary>
    /// 服务器UTC时间
    /// </summary>
    public DateTime UtcServerTime;

    /// <summary>
    /// 当前已开启比赛信息
    /// </summary>
    public Dictionary<int, ESprotMatchData> matchInfos = new Dictionary<int, ESprotMatchData>();

    /// <summary>
    /// 添加单个比赛到列表
    /// </summary>
    /// <param name="data"></param>
    public void AddMatchInfoData(ESprotMatchData data) {
        // A repeated id is ignored, so the first data for an id is kept.
        if(!matchInfos.ContainsKey(data.id))
            matchInfos.Add(data.id, data);
    }

    /// <summary>
    /// 获取当前选中的比赛信息
    /// </summary>
    public ESprotMatchData GetCurData() {
        // Returns null when curSelectMatchId has no entry.
        return GetDataById(curSelectMatchId);
    }
    /// <summary>
    /// 根据ID获取比赛信息
    /// </summary>
    /// <param name="matchId"></param>
    /// <returns></returns>
    public ESprotMatchData GetDataById(int matchId) {
        ESprotMatchData data = null;
        if (matchInfos.ContainsKey(matchId)) {
            data = matchInfos[matchId];
        }
        return data;
    }
}


public class NodeESTip {
    /// <summary>
    /// 比赛ID
    /// </summary>
    public int matchId;
    /// <summary>
    /// 比赛名称
    /// </summary>
    public string matchName;
    /// <summary>
    /// 是否需要5分钟提示
    /// </summary>
    public bool need5MinTip;

    /// <summary>
    /// 开始倒计时，秒
    /// </summary>
    public int leftTime;

    /// <summary>
    /// 开始倒计时的起始时间
    /// </summary>
    public DateTime initTime;
}
