/*
 * Shows queued esports match reminders one at a time. Update takes the next tip from the shared
 * queue when nothing is showing, then Show lays out buttons by remaining time, starts a one-second
 * countdown coroutine and slides the panel in. The countdown, the buttons and a match-window
 * notification all close the panel through a slide-out tween. The animing flag blocks button input
 * while a tween runs; Showing gates the queue; lastCloseTime adds a half-second gap between tips.
 * Confirming or the forced countdown hands off to ToMatch, which either starts the match directly
 * or leaves the current room first.
 */
using UnityEngine;
using System.Collections;
using Photon;
using System;

public class WinESTopTip : MonoDebug {
    public GameObject root;
    private string matchName;
    private int matchId;
    private int leftTime;
    private const int showTime = 5;
    private int curShowTime;
    public UIButton btnCancel;
    public UIButton btnComfirm;
    public UIButton btnClose;
    public UILabel txtDesc;

    /// <summary>
    /// True from the start of an open or close slide until its finish callback runs; buttons do
    /// nothing while it is set.
    /// </summary>
    private bool animing = false;

    private bool showing = false;

    public bool Showing
    {
        get { return showing; }
        set
        {
            showing = value;
        }
    }

    /// <summary>
    /// 显示比赛提示，剩余时间单位秒
    /// </summary>
    /// <param name="node"></param>
    public void Show(NodeESTip node)
    {
        animing = false;
        curShowTime = 0;

        matchName = node.matchName;
        matchId = node.matchId;
        // Subtracts the time the tip spent in the queue: a tip queued with 120 seconds left and
        // shown 30 seconds later starts at 90.
        TimeSpan t = DateTime.Now - node.initTime;
        leftTime = node.leftTime - (int)t.TotalSeconds;

        // Far from the match only the close button is offered; close to it, cancel and confirm
        // replace it.
        if (leftTime > ESportManager.TimeAheadToFight)
        {
            btnCancel.gameObject.SetActive(false);
            btnComfirm.gameObject.SetActive(false);
            btnClose.gameObject.SetActive(true);
        }
        else
        {
            btnCancel.gameObject.SetActive(true);
            btnComfirm.gameObject.SetActive(true);
            btnClose.gameObject.SetActive(false);
        }

        // Stops any countdown left from an earlier tip so only one timer changes leftTime.
        StopAllCoroutines();
        StartCoroutine(CoTimer());

        StartOpen();
        Showing = true;
    }

    private void Awake()
    {
        btnCancel.onClick.Add(new EventDelegate(InvokeCancel));
        btnClose.onClick.Add(new EventDelegate(InvokeClose));
        btnComfirm.onClick.Add(new EventDelegate(InvokeComfirm));

        // Registered here and released in OnDestroy; when a match window opens, a showing tip
        // slides out.
        ReceiveNotify.Add((ushort)NotifyType.OnMatchWinOpen, OnMatchWinOpen);
    }

    public void OnDestroy()
    {
        ReceiveNotify.Release((ushort)NotifyType.OnMatchWinOpen, OnMatchWinOpen);
    }

    private void OnMatchWinOpen()
    {
        if (Showing)
        {
            StartClose(OnCloseFinish);
        }
    }

    public Vector3 fromPos;
    public Vector3 toPos;
    public float durAnim;

    private float lastCloseTime;
    private void Update()
    {
        if (Showing)
        {
            return;
        }

        // A new tip is taken only when none is showing, the queue is not empty, half a second has
        // passed since the last close and no match window is visible.
        if (GameProData.Inst().DataManagerES.queueESTopTips.Count <= 0)
        {
            return;
        }

        //关闭只有0.5s的时差
        if (Time.time - lastCloseTime <= 0.5f)
        {
            return;
        }

        //比赛房间不触发
        if ((WinESMatch.Inst != null && WinESMatch.Inst.IsVisible()) || WinMatch.IsVisibleStatic())
        {
            return;
        }

        NodeESTip node = GameProData.Inst().DataManagerES.queueESTopTips.Dequeue();
        Show(node);
    }

    private IEnumerator CoTimer()
    {
        while (true)
        {
            string name = matchName;
            string timeDes = GTool.FormatTimeDes(leftTime);
            string des = string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESMATCH_TOPTIP), name, timeDes);
            // Text is written before each wait, so the first value shows at once and each later
            // one after a tick.
            txtDesc.text = des;

            yield return new WaitForSeconds(1);
            leftTime--;
            curShowTime++;
           
            // After each tick the checks run in this order, and the first that applies ends the
            // loop. For example, in close-only mode curShowTime must exceed 5, so the tip closes
            // after the sixth tick.
            if (!Showing)
            {
                break;
            }

            if (NeedAutoClose() && curShowTime > showTime)
            {
                StartClose(OnCloseFinish);
                break;
            }
           
            if (NeedAutoToMatch() && leftTime <= ESportManager.TimeForceToMatch)
            {
                StartClose(OnCloseFinish);
                ToMatch();
                break;
            }

            // Closes once one second or less remains; a count of 3 reaches 1 after two ticks.
            if (leftTime <= 1)
            {
                StartClose(OnCloseFinish);
                break;
            }
        }
    }

    private bool NeedAutoClose()
    {
        // Auto-close applies only in the close-only layout, while more than TimeAheadToFight
        // seconds remain.
        if (leftTime <= ESportManager.TimeAheadToFight)
        {
            return false;
        }
        return true;
    }

    //时间到，显示战斗按钮只进入未结束的房间
    private bool NeedAutoToMatch()
    {
        bool needAutoToMatch = false;
        // True only outside a fight, meaning either the fight UI or the PVP handle is absent, and
        // with neither match window visible.
        if (WinFightUIManager.Inst == null || PhotonTool.pvp == null)
        {
            if (!WinESMatch.IsVisibleStatic() && !WinMatch.IsVisibleStatic())
            {
                needAutoToMatch = true;
            }
        }
        return needAutoToMatch;
    }

    //点击关闭
    private void StartClose(EventDelegate.Callback onFinish)
    {
        animing = true;
        PlayCloseAnim(onFinish);
    }

    private void StartOpen()
    {
        animing = true;
        PlayOpenAnim();
    }

    private void OnOpenFinish()
    {
        animing = false;
    }

    private void PlayOpenAnim()
    {
        // The tween is added once and reused; on reuse it is reset before its from/to are set.
        TweenPosition tp = root.GetComponent<TweenPosition>();
        if (tp == null)
        {
            tp = root.AddComponent<TweenPosition>();
        }
        else
        {
            tp.ResetToBeginning();
        }
        tp.from = fromPos;
        tp.to = toPos;
        tp.duration = durAnim;
        tp.PlayForward();
        tp.SetOnFinished(OnOpenFinish);
    }

    private void PlayCloseAnim(EventDelegate.Callback onFinish)
    {
        TweenPosition tp = root.GetComponent<TweenPosition>();
        if (tp == null)
        {
            tp = root.AddComponent<TweenPosition>();
        }
        else
        {
            tp.ResetToBeginning();
        }
        // Closing runs the same tween forward with from and to swapped, and the callback passed in
        // decides what happens when it finishes.
        tp.from = toPos;
        tp.to = fromPos;
        tp.duration = durAnim;
        tp.PlayForward();
        tp.SetOnFinished(onFinish);
    }

    private void OnCloseFinish()
    {
        animing = false;
        Showing = false;
        // Recorded so Update waits half a second before showing the next queued tip.
        lastCloseTime = Time.time;
    }

    private void OnCloseFinishWithoutLogic()
    {
        // Leaves Showing true, so the countdown keeps running and no queued tip is shown until a
        // later close uses OnCloseFinish.
        animing = false;
    }

    //取消前往，自动关闭，不需要处理其他逻辑
    public void InvokeCancel()
    {
        if (!animing)
        {
            StartClose(OnCloseFinishWithoutLogic);
        }
    }

    //直接点X
    public void InvokeClose()
    {
        if (!animing)
        {
            StartClose(OnCloseFinish);
        }
    }

    //前往
    public void InvokeComfirm()
    {
        if (!animing)
        {
            StartClose(OnCloseFinish);
            ToMatch();
        }
    }

    private void ToMatch()
    {
        // Outside normal VR mode, an error message is queued and nothing else happens.
        if (VRManager._Mode != EVRMode.Normal)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESVRERROR));
            return;
        }
        // In a fight with a PVP handle, the current room has to be left first. Otherwise the match
        // id is stored, room data cleared and a NetSendESStartMatch created for it.
        if (WinFightUIManager.Inst != null && PhotonTool.pvp != null)
        {
            //需要清空房间数据，此时ESManager.matchId还是上一场比赛的id 
            int matchToExit = GameProData.Inst().DataManagerES.curMatchId;
            int matchToEnter = matchId;
            // needToMatch and the new curMatchId are set before leaving, so whatever runs after
            // the room exit can start this match.
            // Leaving these modes goes through a confirm dialog that also tells the server the
            // previous match was left and marks the tournament state as ended. Other modes leave
            // at once.
            if (PhotonTool.lastRoomData.gameMode == "Person"
                   || PhotonTool.lastRoomData.gameMode == "That"
                   || PhotonTool.lastRoomData.gameMode == "Thuav")
            {
                TipExpand.AddTipMsg(TipType.DialogBox, new object[] { LanguageManager.GetText(LanguageKey.WINESPORT_EXITWARING) },
                (object obj) =>
                {
                    GameProData.Inst().DataManagerES.needToMatch = true;
                    GameProData.Inst().DataManagerES.curMatchId = matchToEnter;
                    LeaveRoom();
                    NetSendESExitMatch eret = new NetSendESExitMatch(matchToExit);
                    GameProData.Inst().DataManagerES.State = EESState.End;
                }
                );
            }
            else
            {
                GameProData.Inst().DataManagerES.needToMatch = true;
                GameProData.Inst().DataManagerES.curMatchId = matchId;
                LeaveRoom();
            }
        }
        else
        {
            GameProData.Inst().DataManagerES.curMatchId = matchId;
            GameProData.Inst().DataManagerES.ClearRoomData();
            NetSendESStartMatch ret = new NetSendESStartMatch(matchId);
        }
    }
}
