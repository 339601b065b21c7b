/*
 * Listens for e-sports match messages from the network, moves the e-sports data held by
 * GameProData between states, and opens or closes the match windows as it goes. Awake registers
 * broadcast listeners keyed by numeric message ids plus two ReceiveNotify handlers, and OnDestroy
 * releases the same set. Start resends a cached unfinished-match request, and its reply asks the
 * player to resume or leave. A start-fight message or notify runs StartFight, which checks
 * weapons, marks the state Fighting and, after a two-second coroutine delay, asks the lobby's
 * ConnectMenu to join the room. Static helpers show a quick-match prompt when a match is about to
 * begin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CSUI.Core;

public class ESportManager : MonoBehaviour
{
    /// <summary>
    /// Thresholds in seconds shared with other classes; the CM match tab reads TimeShowTab to
    /// decide when its countdown appears (300 s, five minutes).
    /// </summary>
    static public int TimeAheadToFight = 30;
    static public int TimeForceToMatch = 10;
    static public int TimeShowTab = 300;
    static public int TimeTipIntoBattle = 300;

    static public string MsgNotifyTip = "MsgNotifyShowESTimeTip";

    /// <summary>
    /// Match id from the last unfinished-match reply, kept so the resume and exit dialog callbacks
    /// know which match to act on; -1 means none has arrived yet.
    /// </summary>
    int matchIdCacheUnFinish = -1;

#region Net Event
    /// <summary>
    /// Every key registered here has a matching release in OnDestroy, so add and remove handlers in
    /// pairs.
    /// </summary>
    public void Awake()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14034).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveGetReward));
        ReceiveNotify.Add((ushort)PkgIds.MsgESRoomInfoUpdate, OnRoomInfoUpdate);

        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14030).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveStartFight));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14024).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveESStartMatch));
        ReceiveNotify.Add((ushort)PkgIds.MsgESNotifyStartFight, NotifyStartFight);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14050).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveESUnFinishMatch));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14052).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveESCanceled));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14110).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveESTOJudg));
    }

    /// <summary>
    /// Start runs after Awake, so the reply listener for the unfinished-match request is already
    /// registered when the cached request is sent.
    /// </summary>
    void Start()
    {
        if (GameProData.Inst().DataManagerES.msgESUnfinishCache != null)
        {
            GameProData.Inst().DataManagerES.msgESUnfinishCache.Send();
        }
    }

    public void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)14034).ToString());
        ReceiveNotify.Release((ushort)PkgIds.MsgESRoomInfoUpdate, OnRoomInfoUpdate);

        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)14030).ToString());
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)14024).ToString());
        ReceiveNotify.Release((ushort)PkgIds.MsgESNotifyStartFight, NotifyStartFight);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)14050).ToString());
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)14052).ToString());
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)14110).ToString());
    }

    /// <summary>
    /// Judge path: stores the Photon server address from the message and, if the lobby object
    /// exists, joins as a judge with the player, room, mode and map ids.
    /// </summary>
    void OnReceiveESTOJudg(MsgBase arg1)
    {
        MsgESToJudg msg = arg1 as MsgESToJudg;

        GameProData.Inst().PhotonServerIp = msg.photonId;
        GameProData.Inst().PhotonServerPort = msg.photonPort;

        GameObject gameobj = GameObject.Find("__Lobby");
        if (gameobj != null)
        {
            gameobj.GetComponent<ConnectMenu>().Invoke_ESportJudgJoinRoom(msg.playerId,msg.roomId,msg.modeId,msg.mapId, msg.photonId, msg.photonPort);
        }
    }

    /// <summary>
    /// Flags the cancelled match in the list data so its tab shows the canceled text. If it is the
    /// player's current match, it also closes the match window, resets the state to None and
    /// curMatchId to -1, and queues a notice.
    /// </summary>
    void OnReceiveESCanceled(MsgBase arg1)
    {
        MsgESMatchCancel msg = arg1 as MsgESMatchCancel;
        if (GameProData.Inst().DataManagerES.winData != null)
        {
            ESprotMatchData m = GameProData.Inst().DataManagerES.winData.GetDataById(msg.matchId);
            if (m != null)
            {
                m.canceled = true;
            }
        }

        if (msg.matchId == GameProData.Inst().DataManagerES.curMatchId)
        {
            WinESMatch.SetVisibleStatic(false);
            GameProData.Inst().DataManagerES.State = EESState.None;
            GameProData.Inst().DataManagerES.curMatchId = -1;
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESMATCHCANCELED));
        }
    }

    /// <summary>
    /// The dialog only appears while a cached request is pending, which ties the reply to the
    /// request sent in Start. The cache is cleared in either case, so later replies of this kind
    /// show no dialog.
    /// </summary>
    void OnReceiveESUnFinishMatch(MsgBase arg1)
    {
        if (GameProData.Inst().DataManagerES.msgESUnfinishCache != null)
        {
            MsgUnfinishMatch msg = arg1 as MsgUnfinishMatch;
            matchIdCacheUnFinish = msg.matchId;
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[] { string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESMATCHUNFINISH), msg.matchName) }, OnComfirContinueMatch, OnCancelContinueMatch);
        }
        GameProData.Inst().DataManagerES.msgESUnfinishCache = null;
    }

    /// <summary>
    /// The player declined to resume, so an exit request is built for the remembered match id.
    /// </summary>
    void OnCancelContinueMatch(object arg1)
    {
        NetSendESExitMatch net = new NetSendESExitMatch(matchIdCacheUnFinish);
    }

    /// <summary>
    /// The player chose to resume, so room data is cleared before the start-match request is built.
    /// OnReceiveESStartMatch creates a room entry only when roomData is null.
    /// </summary>
    void OnComfirContinueMatch(object arg1)
    {
        GameProData.Inst().DataManagerES.ClearRoomData();
        NetSendESStartMatch net = new NetSendESStartMatch(matchIdCacheUnFinish);
    }

    /// <summary>
    /// This notify carries no payload, so it uses the fight data already stored on the e-sports
    /// data manager.
    /// </summary>
    void NotifyStartFight()
    {
        StartFight(GameProData.Inst().DataManagerES.fightData);
    }

    /// <summary>
    /// Both start-fight paths come here. It returns early on a null message or when enableFight is
    /// false. enableFight is set to false before loading, so a second start for the same fight is
    /// ignored until something sets the flag back to true.
    /// </summary>
    void StartFight(MsgESStartFight msg)
    {
        Debug.LogError("StartFight,msg->" + msg + ",enableFight->" + GameProData.Inst().DataManagerES.enableFight);
        if (msg == null || GameProData.Inst().DataManagerES.enableFight == false)
        {
            return;
        }

        // Judges skip the weapon check. Players first select weapons for mode 0, then the match
        // mode's weapons value must pass CheckWeaponCanEnterFight. A null result queues a warning
        // and aborts, and an unknown mode id aborts with no message.
        if(Combat.Data.JudgePlayer.Inst.mode != Combat.Enum.Judge.Judge)
        {
            GameProData.Inst().equipList.BattleSelectWeaponByMode(0);

            Modes modeData = XmlsManager.Inst.modes.getDataById(msg.modeId);
            if (modeData == null)
            {
                return;
            }

            int weapons = modeData.weapons;
            Dictionary<int, int[]> dicWeapon = GameProData.Inst().equipList.CheckWeaponCanEnterFight(weapons, false);
            if (dicWeapon == null)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINESPORT_GUN_WARING"));
                return;
            }
        }   

        // State, match id and Photon address are all set before the coroutine starts, so they are
        // already in place during the delay and for the join.
        GameProData.Inst().DataManagerES.State = EESState.Fighting;
        GameProData.Inst().roomType = ERoomType.ESport;
        GameProData.Inst().DataManagerES.enableFight = false;
        GameProData.Inst().DataManagerES.curMatchId = msg.matchId;
        GameProData.Inst().PhotonServerIp = msg.photonId;
        GameProData.Inst().PhotonServerPort = msg.photonPort;
        StartCoroutine(CoLoadFight(msg, 2));
    }

    /// <summary>
    /// Result 0 is success: the state becomes WaitForStart, a room entry containing the player is
    /// created if none exists, and the match window opens. Codes 1 to 12 each queue their own
    /// localized message, and code 8 shows nothing if the required item id is not in the item
    /// table. Any other code does nothing.
    /// </summary>
    void OnReceiveESStartMatch(MsgBase arg1)
    {
        MsgESStartMatch msg = arg1 as MsgESStartMatch;
        int result = msg.result;
        if (result == 0)
        {
            GameProData.Inst().DataManagerES.State = EESState.WaitForStart;
            if (GameProData.Inst().DataManagerES.roomData == null)
            {
                ESRoomData data = new ESRoomData();
                data.matchId = msg.matchId;
                data.leftTime = msg.leftTime;
                data.AddSelf();
                data.modelId = msg.modeId;
                GameProData.Inst().DataManagerES.SetRoomData(data);
            }
            WinESMatch.SetVisibleStatic(true);
        }
        else if (result == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESERRORUNKOWN));
        }
        else if (result == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESSTARTMATCH_ERROR));
        }
        else if (result == 3)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESSTARTMATCH_NOAPPLY));
        }
        else if (result == 4)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESSTARTMATCH_LATE));
        }
        else if (result == 5)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESSTARTMATCH_NOWPON));
        }
        else if (result == 6)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_COLDNOTENOUGH));
        }
        else if (result == 7)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESRTCANTAPPLY));
        }
        else if(result == 8)//只能使用特定物品参赛
        {
            Item item = XmlsManager.Inst.item.getDataById(msg.proItemLimit);
            if (item != null)
            {
                InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESCANTAPPLYHASTH), item.name));
            }
        }
        else if (result == 9)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_HONORNOTENOUGH));
        }
        else if (result == 10)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_DIAMONDNOTENOUGH));
        }
        else if (result == 11)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_NOTICKET));
        }
        else if (result == 12)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_AHEADTIME));
        }
    }

    void OnReceiveStartFight(MsgBase arg1)
    {
        Debug.LogError("OnReceiveStartFight:" + Time.time);
        MsgESStartFight msg = arg1 as MsgESStartFight;
        StartFight(msg);
    }

    /// <summary>
    /// Waits delayTime seconds (2 when called from StartFight) before joining; a delay of zero or
    /// less joins at once. If __Lobby is not found, the join is skipped and not retried.
    /// </summary>
    IEnumerator CoLoadFight(MsgESStartFight msg, float delayTime)
    {
        Debug.LogError("CoLoadFight");
        if (delayTime > 0)
        {
            yield return new WaitForSeconds(delayTime);
        }

        GameObject gameobj = GameObject.Find("__Lobby");
        if (gameobj != null)
        {
            gameobj.GetComponent<ConnectMenu>().Invoke_ESportJoinRoom(msg.roomId, msg.modeId, msg.mapId, msg.photonId, msg.photonPort);
        }
    }

    /// <summary>
    /// If the match window is open, open tips are closed without running their callbacks and the
    /// window re-initialises with the new room info. Otherwise the window is opened.
    /// </summary>
    void OnRoomInfoUpdate()
    {
        Debug.LogError("OnRoomInfoUpdate:" + Time.time);
        if (WinESMatch.Inst != null)
        {
            TipSystem.Inst.CloseAllTipWithoutCallback();
            if (WinESMatch.Inst != null)
            {
                WinESMatch.Inst.Init();
            }
        }
        else
        {
            WinESMatch.SetVisibleStatic(true);
        }
    }

    /// <summary>
    /// A reward message ends the match view: it closes the match window, sets winStartType to RT,
    /// and opens the e-sports window before the result window.
    /// </summary>
    void OnReceiveGetReward(MsgBase arg1)
    {
        WinESMatch.SetVisibleStatic(false);
        GameProData.Inst().DataManagerES.winStartType = EESMatchType.RT;
        UIManager.GetInstance().ShowWindow(HudType.WinESports);

        MsgESGetReward msg = arg1 as MsgESGetReward;
        ShowReward(msg);
    }
#endregion

    /// <summary>
    /// The message sits on the data manager only for the length of the ShowWindow call and is
    /// cleared right after, so the result window must read it while it opens. A rewards array of
    /// length 0 picks the no-reward window.
    /// </summary>
    public void ShowReward(MsgESGetReward msg)
    {
        //缓存状态 视可领取奖励 显示领取奖励或其它
        GameProData.Inst().DataManagerES.msgGetRewardCache = msg;
        if (msg.rewards.Length > 0)
        {
            UIManager.GetInstance().ShowWindow(HudType.WinESResultHasReward);
        }
        else
        {
            UIManager.GetInstance().ShowWindow(HudType.WinESResultNoReward);
        }
        GameProData.Inst().DataManagerES.msgGetRewardCache = null;
    }

    /// <summary>
    /// Takes the node that needs a notice, clears its need5MinTip flag before showing anything, and
    /// subtracts the seconds elapsed since the node's initTime from its stored countdown. Example:
    /// a leftTime of 300 received 120 s ago gives 180 and a tip. If 300 s or more have passed, the
    /// result is not positive and nothing shows. Returns whether ShowTip was called.
    /// </summary>
    public static bool CheckStartTip()
    {
        bool haveTip = false;
        NodeESTip node = GameProData.Inst().DataManagerES.GetESNeedNodifyNode();
        if (node != null)
        {
            node.need5MinTip = false;
            TimeSpan timeSpan = DateTime.Now - node.initTime;
            int leftTime = node.leftTime - (int)timeSpan.TotalSeconds;
            if (leftTime > 0)//收到时间为倒计时时间可能为0
            {
                haveTip = true;
                // The node's match id is passed into the matchId parameter of ShowTip.
                ESportManager.ShowTip(node.matchName, node.matchId, leftTime);
            }
        }
        return haveTip;
    }

    /// <summary>
    /// Shows the quick-match window only when the player is not in a match (state None or End). It
    /// stores the id, name and remaining seconds for that window to read.
    /// </summary>
    public static void ShowTip(string name, int matchId, int leftTime)
    {
        if (GameProData.Inst().DataManagerES.State == EESState.None || GameProData.Inst().DataManagerES.State == EESState.End)
        {
            ESQuickMatchWinData witem = new ESQuickMatchWinData();
            witem.matchId = matchId;
            witem.matchName = name;
            witem.leftTime = leftTime;
            GameProData.Inst().DataManagerES.winDataQuickMatch = witem;
            UIManager.GetInstance().ShowWindow(HudType.WinQuickMatch);
        }
    }
}
