/*
 * Shows the in-match score HUD for a team score mode, a personal score mode and a variant of the
 * personal mode whose round and win data come from CombatModeBOT.CurMap. Each panel adds its
 * handlers to EventNotify and BroadcastMsg in Init and releases them by message key in OnDestroy.
 * OnUpdate counts a timer down, and when the timer drops below zero it resets the timer and sends
 * a rank request. A rank reply changes the rank label only if its player id matches the id the
 * panel is following. Score prompts appear on a label and are hidden two seconds later through
 * Invoke by method name. Rank figures and match detail are kept in static fields, so they are
 * shared across instances and persist after a panel is destroyed.
 */
using System;
using UnityEngine;
using CSUI.Core;
using Fighting;
using Combat;
using Combat.Game;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using Combat.Enum;

/// <summary>
/// HUD panel for the team score mode, built on UIFightModeATH. It shows the player's own score, the
/// team score, the base score, the round and the rank, and pops up prompts when the score rises or
/// falls.
/// </summary>
public class UIFightModePerTeam : UIFightModeATH
{
    #region obj

    public GameObject tipsObject;
    public UILabel tipsText;
    public UISprite tipsIcon;
    public GameObject minustipsObject;
    public UILabel minustipsText;

    public UILabel scoreText;
    public UILabel teamScoreText;
    public UILabel baseScoreText;
    public UILabel rankText;
    public UILabel mPersonRoundText;
    public GameObject mBuyScoreButton;
    #endregion

    private GameObject mTeamALeader3DIcon;
    private GameObject mTeamBLeader3DIcon;
    /// <summary>
    /// Filled from the last rank reply whose player id matched. Because these fields are static,
    /// every instance reads and writes the same values.
    /// </summary>
    public static int mCurrRank = 0;
    public static int mTotalRank;
    public static int mMaxRewardRank;
    public static MsgGetESMatchDetail mMsgGetESMatchDetail;
    /// <summary>
    /// Seconds left until the next periodic rank request. It starts at 0, so on the first frame it
    /// goes negative, and on the second frame it resets to 15 and sends a request.
    /// </summary>
    protected float cdTime = 0;

    public override void Init(GameObject ctrlRoot)
    {
        // base.Init runs before any handler or label in this panel is touched.
        base.Init(ctrlRoot);

        // Every key added here has a matching Release in OnDestroy: four EventNotify keys and two
        // broadcast keys.
        EventNotify.Add <int>(EventMessage.MSG_MODE_EXIT, REFRESH_PersonExitGame);
        EventNotify.Add<int>(EventMessage.MSG_UI_MyScoreMinus, REFRESH_PersonMyScoreMinus);
        EventNotify.Add<object[]>(EventMessage.MSG_UI_MyScore, REFRESH_PersonMyCurrScore);
        EventNotify.Add(EventMessage.MSG_UI_TmScore, REFRESH_PersonCurrTeamScore);
        // OnReceiveNetGetDetail casts messages under this key to MsgGetESMatchDetail.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(MsgCode.MSG_ES_GETSERVERTIME.ToString(), OnReceiveNetGetDetail);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(MsgCode.MSG_ES_RANK.ToString(), REFRESH_PersonMyCurrRank);

        // OnUpdate rewrites this label every frame with the FIGHT_TIP_MODEPERSON_7 format, so this
        // text lasts at most until the first update.
        baseScoreText.text = string.Format(LanguageManager.GetText("FIGHT_PERSON_UI0"), CombatModePerson.mBaseScore);
        // Nothing in this class shows the buy-score button again.
        mBuyScoreButton.SetActive(false);

        // When fightData is null, the round text is left as it is and no detail or rank request is
        // sent. The OnUpdate timer checks the same condition before it sends.
        if (GameProData.Inst().DataManagerES.fightData != null)
        {
            string roundStr = (GameProData.Inst().DataManagerES.fightData.round).ToString();
            // Pads a single character to two: round 7 becomes "07", while 12 stays "12".
            if(roundStr.Length == 1)
            {
                roundStr = "0" + roundStr;
            }
            mPersonRoundText.text = roundStr;
            var getDt = new NetSendGetESportMatchDetail(GameProData.Inst().DataManagerES.fightData.matchId);
            // Sends the first rank request at once rather than waiting for the OnUpdate timer.
            SendGetRank(GameProData.Inst().DataManagerES.fightData.matchId);
        }
        // Resets the label to "0", which is kept if the player cache has no entry for the local
        // Photon player. REFRESH_PersonCurrTeamScore below refreshes the personal score a second
        // time and then sets the team score.
        scoreText.text = "0";
        RefueshUIMyCurrScoreTxt();
        REFRESH_PersonCurrTeamScore();
    }

    /// <summary>
    /// Chooses whose rank to ask for. In judge mode it uses the currently controlled
    /// FightController's player, or the local player if there is none; otherwise it uses the local
    /// player. The reply comes back through REFRESH_PersonMyCurrRank.
    /// </summary>
    private void SendGetRank(int matchId)
    {
        int _playerId = 0;
        if (JudgePlayer.Inst.mode != Judge.None)
        {
            var ctrlTarget = CombatManager.Inst.GetCurCtrlTarget() as FightController;
            _playerId = ctrlTarget != null ? ctrlTarget.player.playerID : GameProData.Inst().player.me.playerID;
        }
        else
        {
            _playerId = GameProData.Inst().player.me.playerID;
        }
        var getRank = new NetSendGetESportRank(matchId, _playerId);
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        // Counts down between requests. Once cdTime is below zero, the else branch resets it and
        // sends, so requests go out about every 15 seconds plus one frame.
        if (cdTime >= 0)
        {
            cdTime -= Time.deltaTime;
        }else
        {
            cdTime = 15;
            if (GameProData.Inst().DataManagerES.fightData != null)
            {
                SendGetRank(GameProData.Inst().DataManagerES.fightData.matchId);
            }
        }
        if (baseScoreText != null)
        {
            // Rewrites the base score label every frame from the static
            // CombatModePerson.mBaseScore, so changes to that value appear without an event.
            baseScoreText.text = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_7"), CombatModePerson.mBaseScore);
        }
        // In judge mode with a first- or third-person view, both score labels follow the viewed
        // target's FightPlayerData every frame. This overwrites whatever the score events last
        // wrote.
        if (JudgePlayer.Inst.mode != Judge.None)
        {
            if (CombatViewerManager.Instance.ViewType == ViewerType.First || CombatViewerManager.Instance.ViewType == ViewerType.Third)
            {
                if (CombatViewerManager.Instance.targert != null)
                {
                    FightPlayerData playerData = FightPlayerDataManager.Inst.GetPlayer(CombatViewerManager.Instance.targert.ID);
                    if (playerData != null)
                    {
                        scoreText.text = "" + (playerData.score);
                        teamScoreText.text = "" + (playerData.teamScore);
                    }
                }
            }
        }
    }

    protected void REFRESH_PersonMyCurrRank(MsgBase arg1)
    {
        // The reply is applied only when it is about the player being followed. Unlike
        // SendGetRank, this picks the controlled FightController whenever one exists, whether or
        // not judge mode is on.
        MsgESRank node = arg1 as MsgESRank;
        var ctrlTarget = CombatManager.Inst.GetCurCtrlTarget() as FightController;
        int _playerId = ctrlTarget != null ? ctrlTarget.player.playerID : GameProData.Inst().player.me.playerID;
        if (node.playerId == _playerId)
        {
            mCurrRank = node.currRank;
            mTotalRank = node.totalRank;

            // Formats FIGHT_TIP_MODEPERSON_3 with the current rank and the total; for example, 3
            // and 40 fill the two placeholders in that order.
            rankText.text = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEPERSON_3"), mCurrRank, mTotalRank);
        }
    }
    /// <summary>
    /// 刷新个人的分数
    /// </summary>
    public void RefueshUIMyCurrScoreTxt()
    {
        // Looks up the entry keyed by the local Photon player ID in CombatTool.playerCache. If
        // there is no entry, the label keeps its previous text.
        int playerid = PhotonNetwork.player.ID;
        FightPlayerData player = CombatTool.playerCache.GetPlayer(playerid);
        if (player != null)
        {
            scoreText.text = "" + player.score;
        }
    }

    /// <summary>
    /// 刷新团队队伍的分数
    /// </summary>
    public void REFRESH_PersonCurrTeamScore()
    {
        RefueshUIMyCurrScoreTxt();
        // The team score is read from the static CombatModePerTeam.mTeamScore, not from the event
        // itself.
        teamScoreText.text = "" + CombatModePerTeam.mTeamScore;
    }

    private void OnReceiveNetGetDetail(MsgBase arg1)
    {
        MsgGetESMatchDetail detailNode = arg1 as MsgGetESMatchDetail;
        // Writes into UIFightModePerson's static detail field rather than this class's own field
        // of the same name.
        UIFightModePerson.mMsgGetESMatchDetail = detailNode;

        // Takes maxRank from the last rewards entry. For entries with maxRank 10, 50 and 100, it
        // stores 100. An empty array leaves mMaxRewardRank unchanged.
        int max = UIFightModePerson.mMsgGetESMatchDetail.rewards.Length;
        if (max > 0)
        {
            ESMatchRewardInfoNode node = UIFightModePerson.mMsgGetESMatchDetail.rewards[max - 1];
            UIFightModePerTeam.mMaxRewardRank = node.maxRank;
        }
    }

    private void OnDestroy()
    {
        // Releases by key, one call for each key added in Init.
        EventNotify.Release(EventMessage.MSG_MODE_EXIT);
        EventNotify.Release(EventMessage.MSG_UI_MyScoreMinus);
        EventNotify.Release(EventMessage.MSG_UI_MyScore);
        EventNotify.Release(EventMessage.MSG_UI_TmScore);

        Broadcast.BroadcastMsg.Instance.ReleaseListener(MsgCode.MSG_ES_GETSERVERTIME.ToString());
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MsgCode.MSG_ES_RANK.ToString());
    }

    public void REFRESH_PersonExitGame(int result)
    {
        // The result argument is not used. The exit happens only when the team mode's static score
        // is zero or below.
        int currMyScore = CombatModePerTeam.mCurrMyScore;

        if (currMyScore <= 0)
        {
            ExitGameCallBack(null);
        }
    }

    private void ExitGameCallBack(object param)
    {
        // Only for the "That" room mode does the match state become End and an exit request get
        // built. RealExitGame runs in either case.
        if (PhotonTool.lastRoomData.gameMode == "That")
        {
            GameProData.Inst().DataManagerES.State = EESState.End;
            NetSendESWeedOutExitMatch weedOut = new NetSendESWeedOutExitMatch(GameProData.Inst().DataManagerES.curMatchId);
        }
        GameRunningData.Instance.RealExitGame(true);
    }


    public void REFRESH_PersonMyScoreMinus(int changescore)
    {
        // changescore fills the FIGHT_PERSON_UI2 format; for example, 20 gives that text with 20
        // in its placeholder.
        string txt = string.Format(LanguageManager.GetText("FIGHT_PERSON_UI2"), changescore);
        SetPromptTextMinus(txt);
    }

    #region private 
    protected void SetPromptTextMinus(string promptText)
    {
        minustipsText.text = promptText;
        minustipsObject.SetActive(true);
        // Invoke calls the method by name, so renaming ClearMinusWaitText breaks the hide
        // silently. A second prompt within two seconds does not cancel the earlier pending hide,
        // which fires first.
        Invoke("ClearMinusWaitText", 2.0f);//暂时规定两秒内完成删除UI显示
    }

    protected void ClearMinusWaitText()
    {
        minustipsObject.SetActive(false);
    }

    /// <summary>
    /// data must hold an int score, then two bools, in that order. Unboxing a value of any other
    /// type throws InvalidCastException.
    /// </summary>
    public void REFRESH_PersonMyCurrScore(object[] data)
    {
        // The score label is refreshed from the player cache, not from the score in data.
        RefueshUIMyCurrScoreTxt();
        int currscore = (int)data[0];
        bool isFirst = (bool)data[1];
        bool ingoreFist = (bool)data[2];

        string pic = "batt_6_icon_integral_js";
        tipsIcon.spriteName = pic;
        // The third flag is checked before the second. For example, {5, true, true} picks the "ss"
        // sprite, {5, true, false} picks "bt", and when both are false the "js" sprite set above
        // stays.
        if (ingoreFist)
        {
            pic = "batt_6_icon_integral_ss";
            tipsIcon.spriteName = pic;
        }
        else if (isFirst)
        {
            pic = "batt_6_icon_integral_bt";
            tipsIcon.spriteName = pic;
        }

        string txt = string.Format(LanguageManager.GetText("FIGHT_PERSON_UI3"), currscore);
        SetPromptTextComm(txt);
    }
    protected void SetPromptTextComm(string promptText)
    {
        tipsText.text = promptText;
        tipsObject.SetActive(true);
        // Same by-name Invoke and two-second rule as SetPromptTextMinus, with its own hide method.
        Invoke("ClearWaitText", 2.0f);//暂时规定两秒内完成删除UI显示
    }

    protected void ClearWaitText()
    {
        tipsObject.SetActive(false);
    }
    #endregion

    public static GameObject Load(GameObject root)
    {
        // Loads the prefab from Resources, creates an instance, parents it under root and resets
        // its transform before returning it.
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModePerTeam", typeof(GameObject)) as GameObject;
        go = GameObject.Instantiate(go) as GameObject;
        go.transform.parent = root.transform;
        go.transform.Reset();
        return go;
    }
}


/// <summary>
/// HUD panel for personal score modes, built on UIFightModeBase. Init also loads the fight
/// controller, achievement, skada and buff UI. In the "Person" room mode it drives the buy-score
/// button, the buy window and the forced exit dialog from the current score.
/// </summary>
public class UIFightModePerson : UIFightModeBase
{
    protected Transform root;

    #region obj
    public UIGrid mTeamGrid;
    public GameObject esPlanel;
    public GameObject tipsObject;
    public UILabel tipsText;
    public UISprite tipsIcon;
    public GameObject minustipsObject;
    public UILabel minustipsText;
    public UILabel scoreText;
    public UILabel baseScoreText;
    public UILabel rankText;
    public UILabel mPersonRoundText;
    public GameObject mBuyScoreButton;
    /// <summary>
    /// The battle report is created on the first OpenFightGameOver and reused for later calls.
    /// </summary>
    protected UIFightBatlleReport result = null;

    private GameObject mTeamALeader3DIcon;
    private GameObject mTeamBLeader3DIcon;
    #endregion

    #region child
    /// <summary>
    /// Created with the panel and initialised at the start of Init. OnOpenOtherWin moves it off
    /// screen, and OnCloseOtherWin puts it back.
    /// </summary>
    public UIFight.Part.PartPlayerAtt playerAtt = new UIFight.Part.PartPlayerAtt();
    [NonSerialized]
    public UIFightAchieve achieve;
    [NonSerialized]
    public UIFightSkada skada;
    #endregion

    public static int mCurrRank = 0;
    public static int mTotalRank;
    public static int mMaxRewardRank;
    public static MsgGetESMatchDetail mMsgGetESMatchDetail;
    protected float cdTime = 0;

    /// <summary>
    /// The controller is loaded and initialised before base.Init runs, and the achievement panel is
    /// loaded after it.
    /// </summary>
    public override void Init(GameObject ctrlRoot)
    {
        root = transform.parent;

        playerAtt.Init();

        uictrl = UIFightController.Load(ctrlRoot).GetComponent<UIFightController>();
        uictrl.Init();

        base.Init(ctrlRoot);

        var achieveGo = UIFightAchieve.Load(gameObject);
        achieve = achieveGo.GetComponent<UIFightAchieve>();
        achieve.Init();

        EventNotify.Add<int>(EventMessage.MSG_MODE_EXIT, REFRESH_PersonExitGame);
        EventNotify.Add<int>(EventMessage.MSG_UI_MyScoreMinus, REFRESH_PersonMyScoreMinus);
        // Next-reborn score changes update only the score label, through REFRESH_UIMyCurrScore.
        EventNotify.Add(EventMessage.MSG_UI_NextRebornScore, REFRESH_UIMyCurrScore);
        EventNotify.Add<object[]>(EventMessage.MSG_UI_MyScore, REFRESH_PersonMyCurrScore);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(MsgCode.MSG_ES_GETSERVERTIME.ToString(), OnReceiveNetGetDetail);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(MsgCode.MSG_MODE_UPDATE_DATA_CHANGE.ToString(), REFRESH_PersonMyCurrScoreChange);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(MsgCode.MSG_ES_RANK.ToString(), REFRESH_PersonMyCurrRank);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(MsgCode.MSG_ES_BUYSCORE.ToString(), REFRESH_PersonBuyScore);

        InitFightSkada();

        // Only the "Person" room mode gets the buy-score click, the round text and the match
        // requests. Other modes hide the ES panel, the buy button and the round text, checking
        // each for null first.
        if (PhotonTool.lastRoomData.gameMode == "Person")
        {
            baseScoreText.text = string.Format(LanguageManager.GetText("FIGHT_PERSON_UI0"), CombatModePerson.mBaseScore);
            UIEventListener.Get(mBuyScoreButton).onClick = BtnDownBuyScore;
          
            if (GameProData.Inst().DataManagerES.fightData != null)
            {
                string roundStr = (GameProData.Inst().DataManagerES.fightData.round).ToString();
                if (roundStr.Length == 1)
                {
                    roundStr = "0" + roundStr;
                }
                mPersonRoundText.text = roundStr;
                var getDt = new NetSendGetESportMatchDetail(GameProData.Inst().DataManagerES.fightData.matchId);
                SendGetRank(GameProData.Inst().DataManagerES.fightData.matchId);
            }
        }
        else
        {
            if(esPlanel != null)
            {
                esPlanel.SetActive(false);
            }
            if (mBuyScoreButton != null)
            {
                mBuyScoreButton.SetActive(false);
            }
            if(mPersonRoundText != null)
            {
                mPersonRoundText.text = "";
            }
        }

        // In judge mode the buy button is hidden. RefueshUIMyCurrScoreTxt returns early in judge
        // mode, so it does not turn the button back on.
        if(JudgePlayer.Inst.mode != Judge.None)
        {
            mBuyScoreButton.SetActive(false);
        }

        BuffUIManager.Load(this.transform);
        // Runs last, so a zero or negative score can open the buy window or the exit dialog as
        // soon as the panel is built.
        RefueshUIMyCurrScoreTxt();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (cdTime >= 0)
        {
            cdTime -= Time.deltaTime;
        }else
        {
            // Rank is requested about every 3 seconds here, compared with 15 in the team panel.
            cdTime = 3;
            if (GameProData.Inst().DataManagerES.fightData != null)
            {
                SendGetRank(GameProData.Inst().DataManagerES.fightData.matchId);
            }
        }
        if(baseScoreText != null)
        {
            baseScoreText.text = string.Format(LanguageManager.GetText("FIGHT_PERSON_UI0"), CombatModePerson.mBaseScore);
        }
    }

    private void SendGetRank(int matchId)
    {
        int _playerId = 0;
        if (JudgePlayer.Inst.mode != Judge.None)
        {
            var ctrlTarget = CombatManager.Inst.GetCurCtrlTarget() as FightController;
            _playerId = ctrlTarget != null ? ctrlTarget.player.playerID : GameProData.Inst().player.me.playerID;
        }
        else
        {
            _playerId = GameProData.Inst().player.me.playerID;
        }
        var getRank = new NetSendGetESportRank(matchId, _playerId);
    }

    protected void REFRESH_PersonMyCurrRank(MsgBase arg1)
    {
        MsgESRank node = arg1 as MsgESRank;
        var ctrlTarget = CombatManager.Inst.GetCurCtrlTarget() as FightController;
        int _playerId = ctrlTarget != null ? ctrlTarget.player.playerID : GameProData.Inst().player.me.playerID;
        // Same player filter as the team panel; the text uses the FIGHT_PERSON_UI1 format.
        if (node.playerId == _playerId)
        {
            mCurrRank = node.currRank;
            mTotalRank = node.totalRank;
            string txt = string.Format(LanguageManager.GetText("FIGHT_PERSON_UI1"), mCurrRank, mTotalRank);
            rankText.text = txt;
        }
    }
    protected void REFRESH_PersonBuyScore(MsgBase arg1)
    {
        // Only plays the "buy" sound; score labels change through the score events.
        NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("buy"));
    }

    private void OnReceiveNetGetDetail(MsgBase arg1)
    {
        MsgGetESMatchDetail detailNode = arg1 as MsgGetESMatchDetail;
        mMsgGetESMatchDetail = detailNode;

        // The last rewards entry gives mMaxRewardRank. With an empty array, the previous value is
        // kept.
        int max = mMsgGetESMatchDetail.rewards.Length;
        if (max > 0)
        {
            ESMatchRewardInfoNode node = mMsgGetESMatchDetail.rewards[max - 1];
            mMaxRewardRank = node.maxRank;
        }
    }

    private void OnDestroy()
    {
        EventNotify.Release(EventMessage.MSG_MODE_EXIT);
        EventNotify.Release(EventMessage.MSG_UI_MyScoreMinus);
        EventNotify.Release(EventMessage.MSG_UI_MyScore);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MsgCode.MSG_ES_GETSERVERTIME.ToString());
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MsgCode.MSG_MODE_UPDATE_DATA_CHANGE.ToString());
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MsgCode.MSG_ES_RANK.ToString());
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MsgCode.MSG_ES_BUYSCORE.ToString());
    }

    public void REFRESH_PersonExitGame(int result)
    {
        // result is ignored. The exit happens only when the static personal score is zero or
        // below.
        int currMyScore = CombatModePerson.mCurrMyScore;

        if (currMyScore <= 0)
        {
            ExitGameCallBack(null);
        }
    }

    public void REFRESH_PersonMyCurrScoreChange(MsgBase arg1)
    {
        // Any mode data change triggers the full refresh, including the buy button and exit
        // checks.
        RefueshUIMyCurrScoreTxt();
    }

    public void REFRESH_UIMyCurrScore()
    {
        int currMyScore = CombatModePerson.mCurrMyScore;
        if (scoreText != null)
            scoreText.text = "" + (currMyScore);
    }

    /// <summary>
    /// Always updates the label first. The buy and exit logic then runs only outside judge mode and
    /// in the "Person" room mode.
    /// </summary>
    public void RefueshUIMyCurrScoreTxt()
    {
        REFRESH_UIMyCurrScore();

        if (JudgePlayer.Inst.mode != Judge.None)
        {
            return;
        }

        int currMyScore = CombatModePerson.mCurrMyScore;
        if (PhotonTool.lastRoomData.gameMode == "Person")
        {
            // Asks for the reborn panel only while a reborn purchase is pending and the score is
            // above zero.
            if (CombatModePerson.mWaitBuyReborn && currMyScore > 0)
            {
                ModeNotify.Broadcastmsg(ModeEvent.showRebornPanel);
            }
            int buycount = GameProData.Inst().DataManagerES.BattleScoreInfo.buycount;
            int canbuycount = GameProData.Inst().DataManagerES.BattleScoreInfo.canbuycount;

            int thisbuycount = GameProData.Inst().DataManagerES.BattleScoreInfo.thisbuycount;
            int thiscanbuycount = GameProData.Inst().DataManagerES.BattleScoreInfo.thiscanbuycount;

            // Buying stays possible only while both the overall count and the per-match count are
            // below their limits.
            if ((buycount < canbuycount) && (thisbuycount < thiscanbuycount))
            {
                // The button shows only when the score is above 0 and below twice mInitScore. For
                // example, with mInitScore 100, scores from 1 to 199 show it, and scores of 0 or
                // 200 hide it.
                if (currMyScore < 2 * CombatModePerson.mInitScore && currMyScore > 0)
                {
                    mBuyScoreButton.SetActive(true);
                }
                else
                {
                    mBuyScoreButton.SetActive(false);
                }

                // With purchases still available, a score of zero or below opens the buy window at
                // once instead of exiting.
                if (currMyScore <= 0)
                {
                    ShowBuyScoreWindow();
                }
            }
            else
            {
                mBuyScoreButton.SetActive(false);

                // With no purchases left, a score of zero or below shows a dialog, and
                // ExitGameCallBack is passed for both of its callbacks.
                if (currMyScore <= 0)
                {
                    string txt = LanguageManager.GetText("FIGHT_PERSON_ESTIP0");
                    TipExpand.AddTipMsg(TipSystem.Inst, TipType.DialogBox, new object[] { txt }, ExitGameCallBack, ExitGameCallBack);
                }
            }
        }

    }

    private void ExitGameCallBack(object param)
    {
        // Only the "Person" room mode marks the match End and builds the exit request before the
        // exit.
        if (PhotonTool.lastRoomData.gameMode == "Person")
        {
            GameProData.Inst().DataManagerES.State = EESState.End;
            NetSendESWeedOutExitMatch weedOut = new NetSendESWeedOutExitMatch(GameProData.Inst().DataManagerES.curMatchId);
        }
        GameRunningData.Instance.RealExitGame(true);
    }

    protected void BtnDownBuyScore(GameObject btn)
    {
        ShowBuyScoreWindow();
    }

    protected void ShowBuyScoreWindow()
    {
        UIManager.GetInstance().ShowWindow(HudType.winBuyESScore, null);
    }

    public void REFRESH_PersonMyScoreMinus(int changescore)
    {
        string txt = string.Format(LanguageManager.GetText("FIGHT_PERSON_UI2"), changescore);
        SetPromptTextMinus(txt);
    }

    #region private 
    protected void SetPromptTextMinus(string promptText)
    {
        minustipsText.text = promptText;
        minustipsObject.SetActive(true);
        Invoke("ClearMinusWaitText", 2.0f);//暂时规定两秒内完成删除UI显示
    }

    protected void ClearMinusWaitText()
    {
        minustipsObject.SetActive(false);
    }

    public void REFRESH_PersonMyCurrScore(object[] data)
    {
        // Same data layout and icon rules as the team panel. Unlike that panel, this version does
        // not refresh the score label first.
        int currscore = (int)data[0];
        bool isFirst = (bool)data[1];
        bool ingoreFist = (bool)data[2];

        string pic = "batt_6_icon_integral_js";
        tipsIcon.spriteName = pic;
        if (ingoreFist)
        {
            pic = "batt_6_icon_integral_ss";
            tipsIcon.spriteName = pic;
        }
        else if (isFirst)
        {
            pic = "batt_6_icon_integral_bt";
            tipsIcon.spriteName = pic;
        }

        string txt = string.Format(LanguageManager.GetText("FIGHT_PERSON_UI3"), currscore);
        SetPromptTextComm(txt);
    }
    protected void SetPromptTextComm(string promptText)
    {
        tipsText.text = promptText;
        tipsObject.SetActive(true);
        Invoke("ClearWaitText", 2.0f);//暂时规定两秒内完成删除UI显示
    }

    protected void ClearWaitText()
    {
        tipsObject.SetActive(false);
    }
    #endregion


    public override void InitFightProgress()
    {
        // If no mode data exists for the room's modeID, the progress bar is neither initialised
        // nor set, and WinKillNum keeps its old value.
        var modes = XmlsManager.Inst.modes.getDataById(PhotonTool.lastRoomData.modeID);
        if (modes != null)
        {
            progress.Init();
            // A nonzero succeedCount replaces the displayed target, but WinKillNum still comes
            // from modes.parameter. For example, succeedCount 5 and parameter 10 display "5" and
            // set WinKillNum to 10.
            if (PhotonTool.lastRoomData.succeedCount != 0)
            {
                progress.SetData(PhotonTool.lastRoomData.succeedCount.ToString(),
                    0, 0, S2DateTime(modes.limitTime));
            }
            else
            {
                progress.SetData(modes.parameter.ToString(),
                    0, 0, S2DateTime(modes.limitTime));
            }
            PhotonTool.round.WinKillNum = modes.parameter;
        }
    }

    public override void InitFightTeamPlayer()
    {
        RefreshFightTeamPlayer();
    }

    public override void RefreshFightTeamPlayer()
    {
        // Entries with playerID 0 or below are skipped. The local player is found by ownerID, and
        // if no entry matches, mySelfAlive stays true.
        var list = FightPlayerDataManager.Inst.AllPlayer;
        bool mySelfAlive = true;
        int blueCuont = 0;
        int redCount = 0;
        foreach (var item in list)
        {
            if (item.Value.playerID > 0)
            {
                if (item.Value.ownerID == PhotonNetwork.player.ID)
                    mySelfAlive = item.Value.curHp > 0;
                else
                {
                    // blueCuont counts all other players and redCount counts those among them
                    // still alive.
                    blueCuont++;
                    if (item.Value.curHp > 0)
                        redCount++;
                }

            }
        }
        // Slots are filled by status, not by identity: slot 0 is the local player, the next
        // redCount slots are alive, the rest up to blueCuont are dead, and any slot after that is
        // hidden. For example, 4 others with 2 alive and 6 slots gives self, red, red, dead, dead,
        // hidden.
        int count = mTeamGrid.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            GameObject obj = mTeamGrid.transform.GetChild(i).gameObject;
            if (i == 0)
            {
                //我方图标
                obj.SetActive(true);
                UISprite sprite = obj.GetComponent<UISprite>();

                if (mySelfAlive)
                    sprite.spriteName = "batt_6_menber_bluecamp";
                else
                    sprite.spriteName = "batt_6_menber_die";
            }
            else if (i <= blueCuont)
            {
                //敌方图标
                obj.SetActive(true);
                UISprite sprite = obj.GetComponent<UISprite>();
                if (i <= redCount)
                {
                    //存活
                    sprite.spriteName = "batt_6_menber_redcamp";
                }
                else
                {
                    //死亡
                    sprite.spriteName = "batt_6_menber_die";
                }
            }
            else
            {
                obj.SetActive(false);
            }
        }
        mTeamGrid.Reposition();//重新排列方向和位置（更新）
    }

    protected virtual void InitFightSkada()
    {
        // Only the component result is null-checked before Init.
        skada = UIFightSkada.Load(gameObject).GetComponent<UIFightSkada>();
        if (skada != null)
            skada.Init();
    }

    public override void RefreshFightProgress()
    {
        RoundData round = PhotonTool.round;
        // Clamps a negative round time to 0; nothing else is refreshed here.
        if (round.roundTime <= 0)
        {
            round.roundTime = 0;
        }
        
    }

    public override void OnOpenOtherWin()
    {
        base.OnOpenOtherWin();
        // Moves the attribute panel 10000 units to the right instead of deactivating it, and
        // RefreshPosition brings it back.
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
        // A reborn restores the HUD the same way closing another window does.
        OnCloseOtherWin();
    }

    public override IUIFightVRComponent OpenFightGameOver(object[] gameover, bool isWin)
    {
        // isWin is only logged. The result panel builds its view from gameover.
        Debug.Log("OpenFightGameOver  iswin==" + isWin);

        OnCloseOtherWin();

        // The report is loaded once. If the prefab or the component is missing, result stays null
        // and null is returned.
        if (result == null)
        {
            var resultGo = UIFightBatlleReport.Load(gameObject);
            if (resultGo != null)
                result = resultGo.GetComponent<UIFightBatlleReport>();
            if (result != null)
                result.Init();
        }
        if (result != null)
        {
            result.ShowServerFightResult(gameover, null);
        }
        return result;
    }


    public static GameObject Load(GameObject root)
    {
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModePerson", typeof(GameObject)) as GameObject;
        go = GameObject.Instantiate(go) as GameObject;
        go.transform.parent = root.transform;
        go.transform.Reset();
        return go;
    }
}



/// <summary>
/// Variant of the personal panel whose round text and win target come from CombatModeBOT.CurMap.
/// </summary>
public class UIFightModePerson_S : UIFightModePerson
{

    /// <summary>
    /// Does not call base.Init, so none of UIFightModePerson.Init's subscriptions, Person-mode
    /// setup or initial rank request happen. The rank timer in the inherited OnUpdate still runs,
    /// but no rank listener is added here.
    /// </summary>
    public override void Init(GameObject ctrlRoot)
    {
        root = transform.parent;

        playerAtt.Init();

        uictrl = UIFightController.Load(ctrlRoot).GetComponent<UIFightController>();
        uictrl.Init();
        EventNotify.Add(EventMessage.UPDATE_FIGHT_TEAM_PLAYER, RefreshFightTeamPlayer);
        EventNotify.Add(EventMessage.UPDATE_FIGHT_PROGRESS, RefreshFightProgress);
        EventNotify.Add(EventMessage.UPDATE_FIGHT_ROUND_TIME, RefreshFightRoundTime);
        EventNotify.Add<bool>(EventMessage.SWITCH_UI_MODEL, CustomUIEditing);
        EventNotify.Add<int>(EventMessage.ACE_FLAG, RefreshACEFlag);
        teamPlayer.Init();
        InitFightProgress();
        InitFightTeamPlayer();

        vrCtrl = uictrl;

        var boTingMap = CombatModeBOT.CurMap;
        // The round text comes from the first clearance slot whose value is 4. If no slot matches,
        // the label keeps the prefab text.
        if(boTingMap.clearance1 == 4)
        {
            mPersonRoundText.text = boTingMap.data1.ToString();
        }else if(boTingMap.clearance2 == 4)
        {
            mPersonRoundText.text = boTingMap.data2.ToString();
        }
        else if (boTingMap.clearance3 == 4)
        {
            mPersonRoundText.text = boTingMap.data3.ToString();
        }


        // Disables the panel's own collider. A new 300 by 70 collider, offset 290 up on the
        // progress root, makes that area open the fight info window on click.
        BoxCollider collider = gameObject.GetComponent<BoxCollider>();
        collider.enabled = false;

        UIEventListener.Get(progress.croot).onClick = OpenWinFightInfo;
        collider =  progress.croot.AddComponent<BoxCollider>();
        if (collider != null)
        {
            collider.center = new Vector3(0, 290, 0);
            collider.size = new Vector3(300, 70, 1);
        }

        var killcount = UIKillCount.Load(ctrlRoot);
        killcount.Init();

        HideACEFlag();

        var achieveGo = UIFightAchieve.Load(gameObject);
        achieve = achieveGo.GetComponent<UIFightAchieve>();
        achieve.Init();

        // MSG_UI_MyScoreAdd sets the label to the value passed, replacing what is there.
        EventNotify.Add<object[]>(EventMessage.MSG_UI_MyScore, REFRESH_PersonMyCurrScore);

        EventNotify.Add<int>(EventMessage.MSG_UI_MyScoreAdd, RefreshScoreText);


        // Starts the label at "0" after the handlers are added.
        scoreText.text = "0";
        InitFightSkada();
    }

    private void RefreshScoreText(int score)
    {
        // Writes the given value as-is; for example, 30 shows "30" whatever was there before.
        scoreText.text = score.ToString();
    }


    private void OnDestroy()
    {
        // Releases by key the seven EventNotify keys added in Init.
        EventNotify.Release(EventMessage.UPDATE_FIGHT_TEAM_PLAYER);
        EventNotify.Release(EventMessage.UPDATE_FIGHT_PROGRESS);
        EventNotify.Release(EventMessage.UPDATE_FIGHT_ROUND_TIME);
        EventNotify.Release(EventMessage.SWITCH_UI_MODEL);
        EventNotify.Release(EventMessage.ACE_FLAG);
        EventNotify.Release(EventMessage.MSG_UI_MyScore);
        EventNotify.Release(EventMessage.MSG_UI_MyScoreAdd);
    }

    public override void InitFightProgress()
    {
      
        var modes = XmlsManager.Inst.modes.getDataById(PhotonTool.lastRoomData.modeID);

        // limitTime always comes from the map's roundtime. modes is used only to decide whether
        // the progress bar is set up at all.
        var boTingMap = CombatModeBOT.CurMap;
        int limitTime = 0;
        int winkillnum = 0;
        limitTime = boTingMap.roundtime;
        
        // Later matching slots win: clearance1 and clearance3 both equal to 1, with data1 5 and
        // data3 8, give 8. If no slot equals 1, winkillnum stays 0.
        if (boTingMap.clearance1 == 1)
        {
            winkillnum = boTingMap.data1;
        }

        if (boTingMap.clearance2 == 1)
        {
            winkillnum = boTingMap.data2;
        }

        if (boTingMap.clearance3 == 1)
        {
            winkillnum = boTingMap.data3;
        }


        if (modes != null)
        {
            progress.Init();
            // The displayed target is fixed at "1" whatever winkillnum is.
            progress.SetData("1", 0, 0, S2DateTime(limitTime));
            PhotonTool.round.WinKillNum = winkillnum;
        }

    }

    public override void InitFightTeamPlayer()
    {
        RefreshFightTeamPlayer();
    }

    /// <summary>
    /// Same slot layout as the base version, except that entries are not filtered by playerID.
    /// Every entry not owned by the local Photon player counts as another player.
    /// </summary>
    public override void RefreshFightTeamPlayer()
    {
        var list = FightPlayerDataManager.Inst.AllPlayer;
        bool mySelfAlive = true;
        int blueCuont = 0;
        int redCount = 0;
        foreach (var item in list)
        {
            if (item.Value.ownerID == PhotonNetwork.player.ID)
                mySelfAlive = item.Value.curHp > 0;
            else
            {
                blueCuont++;
                if (item.Value.curHp > 0)
                    redCount++;
            }
        }
        int count = mTeamGrid.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            GameObject obj = mTeamGrid.transform.GetChild(i).gameObject;
            if (i == 0)
            {
                obj.SetActive(true);
                UISprite sprite = obj.GetComponent<UISprite>();

                if (mySelfAlive)
                    sprite.spriteName = "batt_6_menber_bluecamp";
                else
                    sprite.spriteName = "batt_6_menber_die";
            }
            else if (i <= blueCuont)
            {
                obj.SetActive(true);
                UISprite sprite = obj.GetComponent<UISprite>();
                if (i <= redCount)
                {

                    sprite.spriteName = "batt_6_menber_redcamp";
                }
                else
                {
                    sprite.spriteName = "batt_6_menber_die";
                }
            }
            else
            {
                obj.SetActive(false);
            }
        }
        mTeamGrid.Reposition();
    }



    /// <summary>
    /// Only clamps a negative round time to 0.
    /// </summary>
    public override void RefreshFightProgress()
    {
        RoundData round = PhotonTool.round;
        if (round.roundTime <= 0)
        {
            round.roundTime = 0;
        }

    }

    public override void OnOpenOtherWin()
    {
        base.OnOpenOtherWin();
        // Hides the attribute panel by moving it 10000 units to the right, the same way the base
        // panel does.
        playerAtt.root.transform.localPosition = Vector3.right * 10000;
    }
    public override void OnCloseOtherWin()
    {
        base.OnCloseOtherWin();
        playerAtt.RefreshPosition();
    }

    public static GameObject Load(GameObject root)
    {
        // Same loading steps as the other panels, using this variant's prefab path.
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModePerson_S", typeof(GameObject)) as GameObject;
        go = GameObject.Instantiate(go) as GameObject;
        go.transform.parent = root.transform;
        go.transform.Reset();
        return go;
    }


}
