/*
 * Runs the e-sports match window. On awake it subscribes to server replies and UI events, asks for
 * the match list and today's income, and picks the default tab. When the match-list reply arrives,
 * it builds one toggle item per match in the CM, RT or Special grid and sets hasInit. That flag
 * unlocks the click handlers, and from then on Update recomputes the apply button from server time
 * every frame. Selecting a match stores its id in the shared ES data manager, and the detail,
 * apply, withdraw and count replies write back into the matching ESprotMatchData before the panels
 * are redrawn. Applied match ids are also kept in PlayerPrefs as an "&"-joined string, trimmed
 * against the applied set the window currently holds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Broadcast;
using System.Text;
using CSUI;
using CSUI.Core;

/// <summary>
/// A window driven through the UIBaseWindow hooks, with Init doing the real setup; most behaviour
/// runs from the reply handlers and from Update.
/// </summary>
public class WinESports : UIBaseWindow
{
    /// <summary>
    /// Stays false until OnReceiveGetMatchInfos has run. While it is false, the tab, rule, guns,
    /// withdraw and filter handlers skip their work, and Update forces the apply button into
    /// AheadTime.
    /// </summary>
    bool hasInit = false;

    public UIGrid tabGridCM;

    public UIGrid tabGridRT;
    public UIGrid tabGridSpecial;

    public UIToggle uiToggleCM;
    public UIToggle uiToggleRT;
    public UIToggle uiToggleMine;


    public UILabel txtApplyTime;
    public UILabel txtApplyCon;
    public UILabel txtApplyNum;

   /// <summary>
   /// 规则
   /// </summary>
   public UIButton btnRule;
    public UIButton btnReward;

    public WinRoomNoticePanel mWinRoomNoticePanel;
    public RoomSearchPanel SearchRoomPanel;
    public UIToggle toggleGuns;
    public UIButton toggleChallenge;
    public UIButton toggleReports;

    /// <summary>
    /// 报名按钮
    /// </summary>
    public UIButton btnApply;
    public UIToggle uiToggleSpeial;


    /// <summary>
    /// 退赛按钮
    /// </summary>
    public UIButton btnWithdraw;

    /// <summary>
    /// Mirrors the last state passed to SetBtnApplyState. OnClickApply branches only on this value,
    /// not on the button's colour, so the two must be set together.
    /// </summary>
    EBtnApplyState curApplyState = EBtnApplyState.AheadTime;

    public UIGrid gridReward;
    public UISprite iconBigReward;
    public UISprite mapicon;
    public UILabel txtModel;
    public UILabel txtMapName;
    public UILabel txtServerTime;

    public GameObject prefabMatchItem;
    public GameObject prefabRewardItem;

    public GameObject prefabMatchTabRT;

    /// <summary>
    /// Lets Update start CoUpdateServerTime exactly once, on the first frame after hasInit turns
    /// true.
    /// </summary>
    bool startTimer = false;

    /// <summary>
    /// The match whose details fill the page. It is assigned in ShowDetail(int) from GetDataById
    /// and is null until the first selection. Several handlers check it for null before use.
    /// </summary>
    ESprotMatchData curSelectData;

    public GameObject gobjPageInfo;
    public GameObject gobjTipNone;
    public GameObject gobjTipNoneMine;
    public GameObject gobjHasApplyTip;

    public UILabel txtHasApplyTip;

    public GameObject ChatParent;
    public GameObject HoverChatPrefabs; 

    public GameObject gobjEffReward;
    public List<GameObject> effectFrameList;

    /// <summary>
    /// Time.time of the last applicant-count reply for the selected match. It is zero until the
    /// first such reply, and that keeps the 30-second poll in Update switched off until then.
    /// </summary>
    float lastGetApplyTime;

    public UILabel txtTodayIncomeDiamond;
    public UILabel txtTodayIncomeCoin;
    public UIESTodayIncomeList uiTodayIncomeList;
    public WinESRewardsList winRewards;

    public UIButton btnMyIncomeShowing;
    public UIButton btnMyIncomeCloseing;

    public UISprite txuApplyedFlag;

    /// <summary>
    /// Sets the window id and name before the base awake runs, then applies the core window
    /// settings, then calls Init to register listeners and send the first requests.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinESports;
        windowData.HudName = LanguageManager.GetText("WINESPORTS_HUD_NAME");
        base.InitWindowOnAwake();
        InitWindowCoreData();
        Init();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        // Leaving this window returns to the main menu. HideOther hides other windows while this
        // one is open.
        preWindowID = HudType.WinMainMenu;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.TextureBg;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Turns off the UI 3D model display each time the window is shown.
        UIModelManager.Instance.SetModelActive(false);
    }

    /// <summary>
    /// Registers every listener before the two requests below are sent, so the match-list and
    /// income replies already have handlers. It also sets up the starting panel states.
    /// </summary>
    public void Init()
    {
        // Reply ids are turned into string keys. Each key added here is released under the same
        // key in OnDestroy, so adding a reply means editing both lists.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14002).ToString(), OnReceiveGetMatchInfos);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14004).ToString(), OnReceiveNetGetRule);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14006).ToString(), OnReceiveNetGetDetail);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14010).ToString(), OnReceiveNetApply);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14012).ToString(), OnReceiveNetWithdraw);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14036).ToString(), OnReceiveNetGetApplyNum);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)14404).ToString(), OnReceiveNetGetToDayIncome);
        BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_ESPORTS_EFFECT_CHANGE.ToString(), ESporesEffectChange);

        // Notifications 18 and 20 redraw the condition text, because RefreshCurConTxt colours each
        // fee against what the player holds, such as gold and honor.
        ReceiveNotify.Add((ushort)18, UpdateGold);
        ReceiveNotify.Add((ushort)20, UpdateHonor);
        uiToggleCM.onChange.Add(new EventDelegate(OnMatchTypeSelectCM));
        uiToggleRT.onChange.Add(new EventDelegate(OnMatchTypeSelectRT));
        uiToggleSpeial.onChange.Add(new EventDelegate(OnMatchTypeSelectSpec));
        uiToggleMine.onChange.Add(new EventDelegate(OnChangeShowMine));

        btnRule.onClick.Add(new EventDelegate(OnClickShowRule));
        btnReward.onClick.Add(new EventDelegate(OnClickShowRewards));

        toggleGuns.onChange.Add(new EventDelegate(OnChangeToggleGuns));
        // The challenge button starts hidden, but its click handler is still attached below.
        toggleChallenge.gameObject.SetActive(false);
        toggleChallenge.onClick.Add(new EventDelegate(OnChangeToggleChallenge));
        toggleReports.onClick.Add(new EventDelegate(OnChangeToggleReports));

        btnApply.onClick.Add(new EventDelegate(OnClickApply));
        btnWithdraw.onClick.Add(new EventDelegate(OnClickWithdraw));

        btnMyIncomeShowing.onClick.Add(new EventDelegate(OnClickMyIncomeShowing));
        btnMyIncomeCloseing.onClick.Add(new EventDelegate(OnClickMyIncomeCloseing));

        // Closes the room-search panel at start. The notice panel's search click reopens it
        // through Invoke_OpenSearchRoomPanel.
        SearchRoomPanel.Invoke_OnClose();

        if (mWinRoomNoticePanel != null)
        {
            mWinRoomNoticePanel.SearchRoomClick = Invoke_OpenSearchRoomPanel;
        }

        // Shows the "no match" tip until OnReceiveGetMatchInfos decides, from the built list,
        // whether the current tab has items.
        SetUIIsHasMatch(false);

        new NetSendGetESportsMatchInfos();
        new NetSendESGetTodayIncome();

        // Resets the shared ES state to None each time the window is set up.
        GameProData.Inst().DataManagerES.State = EESState.None;
         
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_ALL, false); 


        UISetESCoinTxt(GameProData.Inst().player.me.gameGold);

        // Sets the saved starting tab. hasInit is still false, so the tab handler only recolours
        // the label and switches its target, with no detail request yet.
        ShowDefType(GameProData.Inst().DataManagerES.winStartType);

        // The reward list starts hidden. The "showing" income button is hidden and the "closing"
        // one is left visible; the two click handlers below swap them.
        winRewards.SetVisible(false);
        btnMyIncomeShowing.gameObject.SetActive(false);
        uiTodayIncomeList.Init();
    }

    /// <summary>
    /// The two income buttons are kept mutually exclusive: each click hides the button that was
    /// pressed and shows the other.
    /// </summary>
    void OnClickMyIncomeCloseing()
    {
        btnMyIncomeCloseing.gameObject.SetActive(false);
        btnMyIncomeShowing.gameObject.SetActive(true);
    }

    void OnClickMyIncomeShowing()
    {
        btnMyIncomeCloseing.gameObject.SetActive(true);
        btnMyIncomeShowing.gameObject.SetActive(false);
    }

    /// <summary>
    /// Checks the tab toggle for the given type. Special sets no toggle here, so whatever toggle
    /// starts active stays in place.
    /// </summary>
    void ShowDefType(EESMatchType defType)
    {
        switch (defType)
        {
            case EESMatchType.CM:
                {
                    uiToggleCM.Set(true);
                }
                break;
            case EESMatchType.RT:
                {
                    uiToggleRT.Set(true);
                }
                break;
            case EESMatchType.Special:
                {
                    
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Opens the reward list for the selected match. It re-initialises the list only when the list
    /// holds a different match id, so reopening the same match reuses the list that is already
    /// built.
    /// </summary>
    void OnClickShowRewards()
    {
        if (curSelectData!=null)
        {
            winRewards.SetVisible(true);
            if (winRewards.matchId != curSelectData.id)
            {
                winRewards.Init(curSelectData.id, curSelectData.rewards);
            }
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Gold and honor changes both redraw the condition text of the selected match, so fee amounts
    /// turn red or back to normal as holdings change.
    /// </summary>
    void UpdateGold()
    {
        if(curSelectData!=null)
        {
            RefreshCurConTxt(curSelectData);
        }
    }
    void UpdateHonor()
    {
        if (curSelectData != null)
        {
            RefreshCurConTxt(curSelectData);
        }
    }

    /// <summary>
    /// Shows the diamond and coin totals from the today-income reply as plain numbers.
    /// </summary>
    void OnReceiveNetGetToDayIncome(MsgBase msg)
    {
        MsgEsTodayIncome msgData = msg as MsgEsTodayIncome;
        txtTodayIncomeDiamond.text = msgData.diamond.ToString();
        txtTodayIncomeCoin.text = msgData.coin.ToString();
    }

    /// <summary>
    /// Replies for a match other than the selected one are dropped, for example a late reply after
    /// switching matches. An accepted reply updates the label and the record, and restarts the
    /// 30-second poll timer.
    /// </summary>
    void OnReceiveNetGetApplyNum(MsgBase msg)
    {
        MsgESGetApplyNum msgData = msg as MsgESGetApplyNum;
        if (curSelectData != null && msgData.matchId == curSelectData.id)
        {
            txtApplyNum.text = "[b]"+ msgData.num + "[-]";
            lastGetApplyTime = Time.time;
            curSelectData.numHasApply = msgData.num;
        }
    }

    /// <summary>
    /// Redraws the condition text after a coin value arrives, since fee colours depend on what the
    /// player holds.
    /// </summary>
    void OnReceiveNetESCoin(MsgBase msg)
    {
        MsgESCoin data = msg as MsgESCoin;
    
        UISetESCoinTxt(data.val);

        if (curSelectData != null)
        {
            RefreshCurConTxt(curSelectData);
        }
    }

    
    void UISetESCoinTxt(long val)
    {
    }

    /// <summary>
    /// Special tab: after the shared label and target update, shows the detail of the active toggle
    /// in group 12. Unlike CM and RT, it leaves the has-match panels and the "mine" filter toggle
    /// untouched.
    /// </summary>
    void OnMatchTypeSelectSpec()
    {
        OnMatchTypeSelect();

        if (UIToggle.current.value && hasInit)
        {
            // Groups 10, 11 and 12 are the ones OnReceiveGetMatchInfos gives to CM, RT and Special
            // items. Items are named by match id, so the toggle name parses back to the id.
            UIToggle ut = UIToggle.GetActiveToggle(12);
            if (ut != null)
            {
                ShowDetail(Int32.Parse(ut.name));
            }
        }
    }

    /// <summary>
    /// RT tab: shows the active RT match, or the empty tip if none is checked. It then hides the
    /// "mine" filter, which OnChangeShowMine applies only to the CM grid.
    /// </summary>
    void OnMatchTypeSelectRT()
    {
        OnMatchTypeSelect();

        if (UIToggle.current.value && hasInit)
        {
            UIToggle ut = UIToggle.GetActiveToggle(11);
            if (ut != null)
            {
                SetUIIsHasMatch(true);
                ShowDetail(Int32.Parse(ut.name));
            }
            else
            {
                SetUIIsHasMatch(false);
            }

            uiToggleMine.gameObject.SetActive(false);

            tabGridRT.Reposition();
        }
    }
    /// <summary>
    /// CM tab: same as RT, but it shows the "mine" filter toggle, because only the CM list can be
    /// filtered to applied matches.
    /// </summary>
    void OnMatchTypeSelectCM()
    {
        OnMatchTypeSelect();

        if (UIToggle.current.value && hasInit)
        {
            UIToggle ut = UIToggle.GetActiveToggle(10);
            if (ut != null)
            {
                SetUIIsHasMatch(true);
                ShowDetail(Int32.Parse(ut.name));
            }
            else
            {
                SetUIIsHasMatch(false);
            }

            uiToggleMine.gameObject.SetActive(true);

            tabGridCM.Reposition();
        }
    }

    /// <summary>
    /// Result 0 clears the applied flag on the record for the returned match. It then hides the
    /// withdraw button and the applied flag, asks for a fresh applicant count, unregisters the
    /// phone notification and redraws the selected match's conditions. Results 1 to 5 each queue
    /// their own message, and any other result shows nothing.
    /// </summary>
    void OnReceiveNetWithdraw(MsgBase msg)
    {
        MsgESWithdraw data = msg as MsgESWithdraw;
        if (data.result == 0)//success
        {
            ESprotMatchData matchData = GameProData.Inst().DataManagerES.winData.GetDataById(data.matchId);
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESWITHDRAW_SUCCESS));

            matchData.hasApply = false;
            SetUIWithdrawEnable(false);
            txuApplyedFlag.alpha = 0f;
            new NetSendESGetApplyPlayerNum(data.matchId);

            //取消推送
            PhonePlatformEvent.UnRegESMatchNotify(matchData.id);

            RefreshCurConTxt(curSelectData);
        }
        else if (data.result == 1)//unkown
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESERRORUNKOWN));
        }
        else if (data.result == 2)//match not exist 
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESWITHDRAW_ERRORNOMATCH));
        }
        else if (data.result == 3)//didnt apply
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESWITHDRAW_ERRORNOAPPLY));
        }
        else if (data.result == 4)//time out
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESWITHDRAW_ERRORTIME));
        }
        else if (data.result == 5)//match had start 
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESWITHDRAW_ERRORHADSTARTED));
        }
    }

    /// <summary>
    /// A match marked canceled is refused locally with a message. Otherwise the withdraw request
    /// goes to curSelectMatchId, which ShowDetail(int) keeps in step with the selection.
    /// </summary>
    void OnClickWithdraw()
    {
        if (hasInit)
        {
            if(curSelectData!=null&&curSelectData.canceled)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESWITHDRAW_ERRORHASCANCELED));
            }
            else
            {
                new NetSendESWithdraw(GameProData.Inst().DataManagerES.winData.curSelectMatchId);
            }

        }
    }

    /// <summary>
    /// Caches the rule text on the record so that later rule clicks open the window without asking
    /// again. The rule window opens even when the record is not found.
    /// </summary>
    void OnReceiveNetGetRule(MsgBase msg)
    {
        MsgESMatchRule data = msg as MsgESMatchRule;
        ESprotMatchData md = GameProData.Inst().DataManagerES.winData.GetDataById(data.matchId);
        if (md != null)
        {
            md.strRule = data.rule;
        }
        ShowRule();
    }

    /// <summary>
    /// Shows the withdraw button only when enable is true; ShowDetail passes the record's hasApply
    /// flag.
    /// </summary>
    void SetUIWithdrawEnable(bool enable)
    {
        if(enable)
        {
            btnWithdraw.gameObject.SetActive(true);
        }
        else
        {
            btnWithdraw.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the record from the detail reply, with apply times converted from Unix time, and sets
    /// hasInitDetail so ShowDetail(int) uses the cache from then on. It renders the match named in
    /// the reply through ShowDetail(ESprotMatchData).
    /// </summary>
    void OnReceiveNetGetDetail(MsgBase msg)
    {
        MsgGetESMatchDetail data = msg as MsgGetESMatchDetail;
        ESprotMatchData md = GameProData.Inst().DataManagerES.winData.GetDataById(data.matchId);
        if (md != null)
        {
            md.hasApply = data.iApply > 0;
            md.timeApplyStart = GTool.UnixToDateTime(data.iStartApplyTime);
            md.timeApplyEnd = GTool.UnixToDateTime(data.iEndApplyTime);
            md.rewards = data.rewards;
            md.hasInitDetail = true;
            md.mapId = data.mapId;
            md.modelId = data.modelId;
            ShowDetail(md);
        }
    }

    /// <summary>
    /// On result 0 the page switches to the applied look and the current record (GetCurData) gets
    /// hasApply. A fresh applicant count is requested, and a phone notification is registered with
    /// the match id, name and converted start time. Each other result from 1 to 12 queues its own
    /// message.
    /// </summary>
    void OnReceiveNetApply(MsgBase msg)
    {
        MsgApplyESports data = msg as MsgApplyESports;
        int matchId = data.matchId;
        int result = data.result;
        if (result == 0)//success
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_SUCCESS));
            txuApplyedFlag.alpha = 1f;
            SetBtnApplyState(EBtnApplyState.HasApply);
            SetUIWithdrawEnable(true);
            ESprotMatchData matchDatal = GameProData.Inst().DataManagerES.winData.GetCurData();
            matchDatal.hasApply = true;
            new NetSendESGetApplyPlayerNum(matchId);

            //注册推送
            PhonePlatformEvent.RegESMatchNotify(matchDatal.id, matchDatal.name, GTool.ConvertDateTimeInt(matchDatal.timeBegin));
        }
        else if (result == 1)//unkown
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESERRORUNKOWN));
        }
        else if (result == 2)//had apply 
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_HASAPPLY));
        }
        else if (result == 3)//can't find match 
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_CANNTFINDMATCH));
        }
        else if (result == 4)//cold not enough 
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_COLDNOTENOUGH));
        }
        else if (result == 5)//dimand not enough
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_DIAMONDNOTENOUGH));
        }
        else if (result == 6)//ahead time 
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_AHEADTIME));
        }
        else if (result == 7)//time out
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_ENDTIME));
        }
        else if (result == 8)//no ticket
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_NOTICKET));
        }
        else if (result == 9)//matchnumfull
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_NUMFULL));
        }
        else if (result == 10)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_JJBNOTENOUGH));
        }
        else if(result==11)
        {
            // Result 11 names the item held in propLimit. If that id is not in the item table, no
            // message is shown.
            Item xmlItem = XmlsManager.Inst.item.getDataById(data.propLimit);
            if (xmlItem != null)
            {
                InfoQueue.I.Enqueue(string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESCANTAPPLYHASTH), xmlItem.name));
            }
        }
        else if (result == 12)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_HONORNOTENOUGH));
        }
    }
    /// <summary>
    /// Changes only the apply button's colour and label; what a click does is decided in
    /// OnClickApply from curApplyState. AheadTime, HasApply, EndTime, Fighting and Canceled look
    /// disabled, while Normal and CanJoinRoom look active. NoData has no case, so for it only
    /// curApplyState changes.
    /// </summary>
    void SetBtnApplyState(EBtnApplyState state)
    {
        UISprite btnBg = btnApply.GetComponent<UISprite>();
        // The label is looked up by the child path "txt" on each call. Update calls this every
        // frame once a match is shown.
        UILabel txt = GTool.GetComponentInChildByPath<UILabel>(btnApply.gameObject, "txt");
        
        curApplyState = state;
        switch (state)
        {
            case EBtnApplyState.AheadTime:
                {
                    GTool.SetBtnColorToDisable(btnApply);
                    txt.text = LanguageManager.GetText(LanguageKey.WINESPORTS_APPLY);
                }
                break;
            case EBtnApplyState.Normal:
                {
                    GTool.SetBtnColorToNormal(btnApply);
                    txt.text = LanguageManager.GetText(LanguageKey.WINESPORTS_APPLY);
                }
                break;
            case EBtnApplyState.HasApply:
                {
                    GTool.SetBtnColorToDisable(btnApply);
                    txt.text = LanguageManager.GetText(LanguageKey.WINESPORTS_HASAPPLY);
                }
                break;
            case EBtnApplyState.EndTime:
                {
                    GTool.SetBtnColorToDisable(btnApply);
                    txt.text = LanguageManager.GetText(LanguageKey.WINESPORTS_STOPAPPLY);
                }
                break;
            case EBtnApplyState.CanJoinRoom:
                {
                    GTool.SetBtnColorToNormal(btnApply);
                    txt.text = LanguageManager.GetText(LanguageKey.WINESPORTS_STARTFIGHT);
                }
                break;
            case EBtnApplyState.Fighting:
                {
                    GTool.SetBtnColorToDisable(btnApply);
                    txt.text = LanguageManager.GetText(LanguageKey.WINESPORTS_STARTFIGHT);
                }
                break;
            case EBtnApplyState.Canceled:
                {
                    GTool.SetBtnColorToDisable(btnApply);
                    txt.text = LanguageManager.GetText(LanguageKey.WINESPORTS_STARTFIGHT);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The button is only recoloured, never made non-clickable, so each state is handled here.
    /// Normal sends the apply request after CheckMatchCondition passes. The waiting, ended,
    /// applied, fighting and canceled states only queue a message.
    /// </summary>
    void OnClickApply()
    {
        if (curApplyState == EBtnApplyState.Normal)
        {
            if(CheckMatchCondition())
            {
                new NetSendApplyESports(GameProData.Inst().DataManagerES.winData.curSelectMatchId);
            }
        }
        else if (curApplyState== EBtnApplyState.AheadTime)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_AHEADTIME));
        }
        else if (curApplyState == EBtnApplyState.EndTime)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_ENDTIME));
        }
        else if (curApplyState == EBtnApplyState.HasApply)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESAPPLY_HASAPPLY));
        }
        else if (curApplyState == EBtnApplyState.CanJoinRoom)
        {
            // Starting a match is refused outside normal VR mode, before any condition check.
            if (VRManager._Mode != EVRMode.Normal)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESVRERROR));
            }
            else
            {
                // Only RT matches run CheckMatchCondition at this point; CM matches go straight to
                // the start request.
                if (curSelectData.type != EESMatchType.RT || CheckMatchCondition())
                {
                    int matchId = GameProData.Inst().DataManagerES.winData.curSelectMatchId;
                    // Sets the current match id and clears room data before the start request, so
                    // the room flow that follows begins from this match with empty room state.
                    GameProData.Inst().DataManagerES.curMatchId = matchId;

                    GameProData.Inst().DataManagerES.ClearRoomData();

                    new NetSendESStartMatch(matchId);
                }
            }
        }
        else if (curApplyState == EBtnApplyState.Fighting)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESSTARTMATCH_LATE));
        }
        else if(curApplyState== EBtnApplyState.Canceled)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESSTARTMATCH_CANCELED));
        }
    }

    /// <summary>
    /// Checks run in this order: weapons for the match mode, then player level, dan, VIP and VR
    /// mode. The first failure queues its message and returns false. The weapon check is skipped
    /// when the mode id is not in the table, and a null result from CheckWeaponCanEnterFight counts
    /// as failure.
    /// </summary>
    bool CheckMatchCondition()
    {
        int curDan = 0;
        Dan curDanData = XmlsManager.Inst.dan.GetDataByScore(ProxyQualifying.Instance.GetCurStageScore());
        Modes curModes = XmlsManager.Inst.modes.getDataById(curSelectData.modelId.ToString());
        if (curModes != null && GameProData.Inst().equipList.CheckWeaponCanEnterFight(curModes.weapons) == null)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_GUNERROR));
            return false;
        }
        // The dan level stays 0 when the stage score maps to no dan entry. For example,
        // gradingNeed 3 against a current dan level of 2 fails with the dan message.
        if (curDanData!=null)
        {
            curDan = curDanData.level;
        }
        if (curSelectData.levelNeed > GameProData.Inst().player.me.level)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESLEVELERROR));
            return false;
        }
        else if (curSelectData.gradingNeed > curDan)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESDANLEVELERROR));
            return false;
        }
        else if (curSelectData.vipNeed > ProxyVip.Instance.CurVipLevel)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESVIPERROR));
            return false;
        }
        else if (VRManager._Mode != EVRMode.Normal)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINESPORTS_ESVRERROR));
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checking the guns toggle opens the FightBefore window and passes this window's id;
    /// unchecking hides it again.
    /// </summary>
    void OnChangeToggleGuns()
    {
        if (!hasInit)
        {
            return;
        }

        if (UIToggle.current.value)//true，打开
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.FightBefore, GetID);
        }
        else
        {
            CSUI.Core.UIManager.GetInstance().HideWindow(HudType.FightBefore);
        }
    }

    /// <summary>
    /// Opens the search panel with an empty string and SearchCallback as the handler that receives
    /// the chosen room id.
    /// </summary>
    public void Invoke_OpenSearchRoomPanel()
    {
        SearchRoomPanel.OpenPanel<int>("", SearchCallback);
    }

    /// <summary>
    /// Before joining, the weapon package checked with 0 must pass VerifyWponPackge, or nothing is
    /// sent. The join request then carries the room id, an empty string and the tip id from
    /// UavTool.
    /// </summary>
    public void SearchCallback(int roomId)
    {
        RoomData roomData = null;

        //没有正确武器配置
        Dictionary<int, int[]> packge = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0);
        if (!GameProData.Inst().VerifyWponPackge(packge))
        {
            return;
        }

        //获取当前选择武器属于tip1还是tip2
        int tipId = UavTool.GetCurrentMaxUavFight(packge);

        new NetSendJoinRoom(roomId, "", tipId);
    }

    /// <summary>
    /// Opens the shared notice panel in its ESRoom mode.
    /// </summary>
    void OnChangeToggleChallenge()
    {
        //窗口弹出框
        mWinRoomNoticePanel.Show(WinRoomNoticePanel.NoticeType.ESRoom);
    }

    /// <summary>
    /// Opens the report window; it runs whether or not hasInit is set.
    /// </summary>
    void OnChangeToggleReports()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESReport);
    }

    void ShowRule()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESRule);
    }

    void ShowExchange()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESExchange);
    }

    /// <summary>
    /// Rule text is fetched lazily. The first click sends a request, and OnReceiveGetRule opens the
    /// window when the reply arrives; later clicks open it straight away. Nothing happens when
    /// there is no current record.
    /// </summary>
    void OnClickShowRule()
    {
        if (!hasInit)
        {
            return;
        }

        ESprotMatchData matchData = GameProData.Inst().DataManagerES.winData.GetCurData();

        if (matchData != null)
        {
            if (string.IsNullOrEmpty(matchData.strRule))
            {
                new NetSendGetESportMatchRule(GameProData.Inst().DataManagerES.winData.curSelectMatchId);
            }
            else
            {
                ShowRule();
            }
        }
    }

    /// <summary>
    /// Opens the exchange window only after the match list has arrived.
    /// </summary>
    void OnClickShowExchange()
    {
        if(!hasInit)
        {
            return;
        }
        ShowExchange();
    }

    /// <summary>
    /// Runs for both checking and unchecking, because onChange fires on each value change. It
    /// recolours the label, and if the toggle has a UIToggleGobj, shows or hides that target to
    /// match.
    /// </summary>
    void OnMatchTypeSelect()
    {
        UIUpdateToggleTxt();

        UIToggleGobj ugo = UIToggle.current.GetComponent<UIToggleGobj>();

        if (ugo != null)
        {
            ugo.target.SetActive(UIToggle.current.value);
        }
    }

    /// <summary>
    /// The checked label is white; an unchecked one uses the RGB colour 172, 207, 229 scaled to
    /// 0–1.
    /// </summary>
    void UIUpdateToggleTxt()
    {
        UILabel showTxt = GTool.GetComponentInChildByPath<UILabel>(UIToggle.current.gameObject, "Label");
        if (UIToggle.current.value)
        {
            showTxt.color = Color.white;
        }
        else
        {
            showTxt.color = new Color(172.0f / 255.0f, 207.0f / 255.0f, 229.0f / 255.0f);
        }
    }

    /// <summary>
    /// Filters the CM grid to applied matches when the "mine" toggle is on, and shows them all when
    /// it is off. It sorts items into show and hide lists, notes the first visible toggle, and
    /// checks whether the current selection stays visible. Visibility and selection are then
    /// applied through CoSetDelay.
    /// </summary>
    void OnChangeShowMine()
    {
        if (!hasInit)
        {
            return;
        }

        StringBuilder sbNewCheckeds = new StringBuilder();//新的选中的int&int&

        string savedCheckedsStr = GetSavedMatchsChecked();

        UIToggle firstUT = null;
        bool needToSetToFirst = true;


        bool isCheckOnlyShowMine = UIToggle.current.value;

        List<Transform> tfsToShow = new List<Transform>();
        List<Transform> tfsToHide = new List<Transform>();

        foreach (Transform tItemRoot in tabGridCM.transform)
        {
            // CM items are named by match id, as set in InitMatchItem; an item with no record is
            // left out of both lists and keeps its visibility.
            int matchId = int.Parse(tItemRoot.name);

            ESprotMatchData md = GameProData.Inst().DataManagerES.winData.GetDataById(matchId);
            if (md != null)
            {
                if (isCheckOnlyShowMine && !md.hasApply)
                {
                    tfsToHide.Add(tItemRoot);
                }
                else
                {
                    tfsToShow.Add(tItemRoot);

                    if (firstUT == null)
                    {
                        firstUT = tItemRoot.GetComponent<UIToggle>();
                    }

                    if (curSelectData.id == matchId)
                    {
                        needToSetToFirst = false;
                    }

                    // When the filter turns on, applied ids not yet in the saved string are
                    // gathered as "id&" pieces and appended to it below.
                    if (isCheckOnlyShowMine)
                    {
                        if (md.hasApply)
                        {
                            if (!savedCheckedsStr.Contains(matchId.ToString()))
                            {
                                sbNewCheckeds.Append(matchId.ToString());
                                sbNewCheckeds.Append("&");
                            }
                        }
                    }
                }
            }
        }

        // Passes needToSetToFirst so the first visible match is checked only when the current
        // selection is among the hidden items.
        StartCoroutine(CoSetDelay(needToSetToFirst, firstUT, tfsToShow, tfsToHide, tabGridCM));

        if (isCheckOnlyShowMine)
        {
            SaveMatchsChecked(savedCheckedsStr + sbNewCheckeds.ToString());
        }
    }

    /// <summary>
    /// Waits one frame, then sets the has-match panels and, if asked, checks the first visible
    /// toggle. It waits one more frame before switching item visibility and repositioning the grid.
    /// With no visible item, the empty tip is shown instead.
    /// </summary>
    IEnumerator CoSetDelay(bool needToFirst, UIToggle firstUT, List<Transform> tfsToShow, List<Transform> tfsToHide, UIGrid grid)
    {
        yield return 0;

        if (firstUT != null)
        {
            SetUIIsHasMatch(true);

            if (needToFirst)
            {
                firstUT.Set(true);
            }
        }
        else
        {
            SetUIIsHasMatch(false);
        }
        yield return 0;

        foreach (Transform tfItem in tfsToShow)
        {
            tfItem.gameObject.SetActive(true);
        }
        foreach (Transform tfItem in tfsToHide)
        {
            tfItem.gameObject.SetActive(false);
        }

        grid.Reposition();
    }

    /// <summary>
    /// Exactly one of the three panels ends up active. With no match, the "mine" tip is shown only
    /// when both the CM tab and the mine filter are checked; otherwise the general empty tip is
    /// shown.
    /// </summary>
    void SetUIIsHasMatch(bool hasMatch)
    {
        if (hasMatch)
        {
            gobjPageInfo.SetActive(true);
            gobjTipNoneMine.SetActive(false);
            gobjTipNone.SetActive(false);
        }
        else
        {
            //看看是不是处于我的
            if(uiToggleMine.value&& uiToggleCM.value)
            {
                gobjPageInfo.SetActive(false);
                gobjTipNoneMine.SetActive(true);
                gobjTipNone.SetActive(false);
            }
            else
            {
                gobjPageInfo.SetActive(false);
                gobjTipNoneMine.SetActive(false);
                gobjTipNone.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Releases the same keys Init registered, including the two notify handlers, then clears the
    /// ES window data held by the shared manager.
    /// </summary>
    public void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener(((ushort)14002).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)14004).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)14006).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)14010).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)14012).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)14036).ToString());
        BroadcastMsg.Instance.ReleaseListener(((ushort)14404).ToString());
        BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_ESPORTS_EFFECT_CHANGE.ToString(), ESporesEffectChange);
       
        ReceiveNotify.Release((ushort)18, UpdateGold);
        ReceiveNotify.Release((ushort)20, UpdateHonor);
        GameProData.Inst().DataManagerES.ClearWinData();
    }

    /// <summary>
    /// Builds the tab lists from winData.matchInfos, not from msg, after sorting with
    /// ComparerMatchInfo. The per-type counters start at -1, so a counter at 0 marks the first item
    /// of its type, which starts active. For the order CM, RT, CM, the first CM and the RT item
    /// start active. hasInit is set even when the list is empty.
    /// </summary>
    void OnReceiveGetMatchInfos(MsgBase msg)
    {
        if(GameProData.Inst().DataManagerES.winData.matchInfos.Count>0)
        {
            int ciCM = -1;
            int ciRT = -1;
            int ciSpecial = -1;

            List<ESprotMatchData> allDatas = new List<ESprotMatchData>();
            foreach(var d in GameProData.Inst().DataManagerES.winData.matchInfos.Values)
            {
                allDatas.Add(d);
            }

            allDatas.Sort(new ComparerMatchInfo());

            for (int i = 0; i < allDatas.Count; i++)
            {
                var d = allDatas[i];
                UIGrid gridToAdd = null;
                int tobeAdd = 0;
                if (d.type == EESMatchType.CM)
                {
                    gridToAdd = tabGridCM;
                    tobeAdd = 10;
                    ciCM++;
                }
                else if (d.type == EESMatchType.RT)
                {
                    gridToAdd = tabGridRT;
                    tobeAdd = 11;
                    ciRT++;
                }
                else if (d.type == EESMatchType.Special)
                {
                    gridToAdd = tabGridSpecial;
                    tobeAdd = 12;
                    ciSpecial++;
                }
                else
                {
                    Debug.LogError("Match Type Error->" + d.type + ",name->" + d.name + ",id->" + d.id);
                    Debug.LogError("i->" + i);
                }

                // CM uses prefabMatchItem and RT uses prefabMatchTabRT. Special and any other type
                // get no instance in the switch and fall back to prefabMatchItem below.
                GameObject gobjInstance = null;
                switch (d.type)
                {
                    case EESMatchType.CM:
                        gobjInstance = NGUITools.AddChild(gridToAdd.gameObject, prefabMatchItem);
                        break;
                    case EESMatchType.RT:
                        gobjInstance = NGUITools.AddChild(gridToAdd.gameObject, prefabMatchTabRT);
                        break;
                    case EESMatchType.Special:
                        break;
                    default:
                        break;
                }
                if(gobjInstance==null)
                {
                    gobjInstance = NGUITools.AddChild(gridToAdd.gameObject, prefabMatchItem);
                }
                
                UIToggle ut = gobjInstance.GetComponent<UIToggle>();
                // Each type gets its own toggle group, so only one match per grid can be checked,
                // and the tab handlers can find it with GetActiveToggle.
                ut.group = tobeAdd;

                if (d.type == EESMatchType.CM && ciCM == 0)
                {
                    ut.startsActive = true;
                }
                else if (d.type == EESMatchType.RT && ciRT == 0)
                {
                    ut.startsActive = true;
                }
                else if (d.type == EESMatchType.Special && ciSpecial == 0)
                {
                    ut.startsActive = true;
                }

                InitMatchItem(gobjInstance, d);
            }
            
            tabGridCM.Reposition();
            tabGridRT.Reposition();
            tabGridSpecial.Reposition();

            // Shows the panels for the tab that is currently selected, based on whether that tab
            // received any items. GetCurSelectTab falls back to CM when neither CM nor RT is
            // checked.
            EESMatchType selTab = GetCurSelectTab();
            if (selTab == EESMatchType.CM)
            {
                SetUIIsHasMatch(ciCM >= 0);
            }
            else if (selTab == EESMatchType.RT)
            {
                SetUIIsHasMatch(ciRT >= 0);
            }
            GuideManager.Inst.guidePartManager.OnESportsGuide();
        }

        hasInit = true;
    }

    /// <summary>
    /// Returns CM when the CM toggle is on, RT when only RT is on, and CM when neither is checked,
    /// which includes the Special tab.
    /// </summary>
    EESMatchType GetCurSelectTab()
    {
        EESMatchType ret = EESMatchType.CM;
        if (uiToggleCM.value)
        {
            ret = EESMatchType.CM;
        }
        else if (uiToggleRT.value)
        {
            ret = EESMatchType.RT;
        }
        return ret;
    }

    /// <summary>
    /// Before the list arrives the button is held in AheadTime. After that, the clock coroutine
    /// starts once, and the button state and applied tip are recomputed. The applicant count is
    /// polled every 30 seconds: with a reply at 100 s, a request goes out at the first frame after
    /// 130 s and the stamp moves to that frame's time.
    /// </summary>
    void Update()
    {
        if (!hasInit)
        {
            SetBtnApplyState(EBtnApplyState.AheadTime);
            return;
        }

        if (!startTimer)
        {
            startTimer = true;
            StartCoroutine(CoUpdateServerTime());
        }

        UpdateBtnApplyState();
        UpdateHasApplyTip();

        if (lastGetApplyTime > 0f && Time.time - lastGetApplyTime > 30f && curSelectData != null)
        {
            lastGetApplyTime = Time.time;
            new NetSendESGetApplyPlayerNum(curSelectData.id);
        }
    }

    /// <summary>
    /// Shows UtcServerTime as HH:mm, then advances it by one second after each one-second wait, so
    /// the clock keeps ticking locally between server updates.
    /// </summary>
    IEnumerator CoUpdateServerTime()
    {
        while (true)
        {
            txtServerTime.text = GameProData.Inst().DataManagerES.winData.UtcServerTime.ToString("HH:mm");
            yield return new WaitForSeconds(1);
            GameProData.Inst().DataManagerES.winData.UtcServerTime = GameProData.Inst().DataManagerES.winData.UtcServerTime.AddSeconds(1);
        }
    }
    /// <summary>
    /// The item's GameObject is renamed to the match id, which every toggle handler parses back.
    /// OnSelectAMatch is attached so each check shows that match.
    /// </summary>
    void InitMatchItem(GameObject gobjItem, ESprotMatchData data)
    {

        ItemESTabMatchBase item = gobjItem.GetComponent<ItemESTabMatchBase>();

        item.Init(data);
        gobjItem.name = "" + data.id;
        UIToggle ut = gobjItem.GetComponent<UIToggle>();
        ut.onChange.Add(new EventDelegate(OnSelectAMatch));
    }

    /// <summary>
    /// Opens the full chat window through the loader.
    /// </summary>
    public void BtnClick_Chat()
    {
        HudManager.Instance.OpenHud(HudType.winAllChat, HudLoadType.Loader, true, false);   
    }

    /// <summary>
    /// Reacts only when a toggle becomes checked. The uncheck that fires on the previous toggle in
    /// the group is ignored.
    /// </summary>
    void OnSelectAMatch()
    {
        if (UIToggle.current.value)
        {
            int matchId = int.Parse(UIToggle.current.name);
            ShowDetail(matchId);
        }
    }

    /// <summary>
    /// Stores the id as the current selection even when no record exists. A record with cached
    /// detail is drawn at once; otherwise detail is requested. The applicant count is requested in
    /// every case.
    /// </summary>
    void ShowDetail(int matchId)
    {
        GameProData.Inst().DataManagerES.winData.curSelectMatchId = matchId;
        ESprotMatchData md = GameProData.Inst().DataManagerES.winData.GetDataById(matchId);

        if (md != null)
        {
            curSelectData = md;
            if (!md.hasInitDetail)
            {
                new NetSendGetESportMatchDetail(matchId);
            }
            else
            {
                ShowDetail(md);
            }
        }

        new NetSendESGetApplyPlayerNum(matchId);
    }

    /// <summary>
    /// Wraps the value in red colour markup so that unmet requirements stand out in the label.
    /// </summary>
    void AppendFailTxt(StringBuilder sb,string val)
    {
        sb.Append("[ff0000]");
        sb.Append(val);
        sb.Append("[-]");
    }

    /// <summary>
    /// Builds the entry-condition text: fees, then an "or" item alternative, then VIP, level and
    /// dan lines, with each unmet value in red. When the fee and server fee use the same item,
    /// their sum is checked for both. For example, 100 plus 20 in item 1 checks 120 twice, so a
    /// player holding 110 sees both amounts in red. With no conditions at all, the free text is
    /// shown.
    /// </summary>
    void RefreshCurConTxt(ESprotMatchData data)
    {
        StringBuilder sb = new StringBuilder();
        string applyFeeItemName = string.Empty;
        string serverFeeName = string.Empty;
        int feeVal = 0;
        int serFeeVal = 0;

        Item feeItem = XmlsManager.Inst.item.getDataById(data.itemIdPriceInto);
        applyFeeItemName = feeItem != null ? feeItem.name : string.Empty;
        feeVal += data.priceInto;
        Item serFeeItem = XmlsManager.Inst.item.getDataById(data.itemIdServer);
        serverFeeName = serFeeItem != null ? serFeeItem.name : string.Empty;
        if (data.itemIdServer == data.itemIdPriceInto)
        {
            feeVal += data.priceServer;
            serFeeVal = feeVal;
        }
        else
        {
            serFeeVal = data.priceServer;
        }

        // Each price is shown in N0 format, with group separators, after the item name.
        if (data.priceInto > 0)
        {
            sb.Append(applyFeeItemName);
            if (CheckPriceEnough(data.itemIdPriceInto,feeVal))
            {
                sb.Append(data.priceInto.ToString("N0"));
            }
            else
            {
                AppendFailTxt(sb, data.priceInto.ToString("N0"));
            }
        }
        // The server fee gets a "+" only when an entry fee was written first, and it ends with the
        // fee-and-server-fee suffix text.
        if (data.priceServer > 0)
        {
            if (data.priceInto > 0)
            {
                sb.Append("+");
            }
            sb.Append(serverFeeName);
            if (CheckPriceEnough(data.itemIdServer, serFeeVal))
            {
                sb.Append(data.priceServer.ToString("N0"));
            }
            else
            {
                AppendFailTxt(sb, data.priceServer.ToString("N0"));
            }
            sb.Append(LanguageManager.GetText(LanguageKey.WINESPORTS_APPLYFEEANDSERFEE));
        }
        // The item alternative is added only when both the id and the count are positive. Held
        // count comes from the server item data and is 0 when that item is absent.
        if (data.itemNeed > 0 && data.itemNeedCount > 0)
        {
            if (sb.Length > 0)
            {
                sb.Append("\n" + LanguageManager.GetText(LanguageKey.WINESPORTS_OR) + "\n");
            }

            Item itemNeed = XmlsManager.Inst.item.getDataById(data.itemNeed);
            CsItemData itemH104 = ServerItemData.Inst().GetPropItemData(data.itemNeed);
            if (itemNeed != null)
            {
                sb.Append(itemNeed.name);
                sb.Append("X");
                int xpNum = itemH104 != null ? itemH104.Num : 0;
                if (xpNum >= data.itemNeedCount)
                {
                    sb.Append(data.itemNeedCount);
                }
                else
                {
                    AppendFailTxt(sb, data.itemNeedCount + "");
                }
            }
            else
            {
                Debug.LogError("get es item need error，id->" + data.itemNeed);
            }
        }

        if (data.vipNeed > 0)
        {
            if (sb.Length > 0)
            {
                sb.Append("\n");
            }
            sb.Append(LanguageManager.GetText(LanguageKey.WINESPORTS_PMLEVEL));
            if (ProxyVip.Instance.CurVipLevel >= data.vipNeed)
            {
                sb.Append(data.vipNeed);
            }
            else
            {
                AppendFailTxt(sb, data.vipNeed + "");
            }
        }

        if (data.levelNeed > 0)
        {
            if (sb.Length > 0)
            {
                sb.Append("\n");
            }
            sb.Append(LanguageManager.GetText(LanguageKey.WINESPORT_ROLELEVEL));
            if (GameProData.Inst().player.me.level >= data.levelNeed)
            {
                sb.Append(data.levelNeed);
            }
            else
            {
                AppendFailTxt(sb, data.levelNeed + "");
            }
        }

        // The requirement is compared by dan level, but shown by the dan name of entry
        // gradingNeed. When that entry is missing, the line is skipped and an error is logged.
        if (data.gradingNeed > 0)
        {
            Dan xmlDunData = XmlsManager.Inst.dan.GetDataById(data.gradingNeed);
            if (xmlDunData != null)
            {
                if (sb.Length > 0)
                {
                    sb.Append("\n");
                }
                sb.Append(LanguageManager.GetText(LanguageKey.WINESPORT_DUAN));
                int curDan = 0;
                Dan curDanData = XmlsManager.Inst.dan.GetDataByScore(ProxyQualifying.Instance.GetCurStageScore());
                if (curDanData != null)
                {
                    curDan = curDanData.level;
                }

                if (curDan>=data.gradingNeed)
                {
                    sb.Append(xmlDunData.danname);
                }
                else
                {
                    AppendFailTxt(sb, xmlDunData.danname);
                }
            }
            else
            {
                Debug.LogError("get dun data error,id->" + data.gradingNeed);
            }
        }

        // When no block above wrote anything, the free label is shown instead.
        if (sb.Length == 0)
        {
            sb.Append(LanguageManager.GetText(LanguageKey.WINESPORT_FREE));
        }

        txtApplyCon.text = sb.ToString();
    }

    /// <summary>
    /// Id 1 is compared with gameGold, 2 with gameIngot and 3 with honor. Any other id returns
    /// false, so a fee in another item is always shown in red. For example, id 2 with val 50 and 49
    /// ingots gives false.
    /// </summary>
    bool CheckPriceEnough(int id,int val)
    {
        bool ret = false;
        if (id == 1)
        {
            if (GameProData.Inst().player.me.gameGold >= val)
            {
                ret = true;
            }
        }
        else if (id == 2)
        {
            if (GameProData.Inst().player.me.gameIngot >= val)
            {
                ret = true;
            }
        }
        else if (id == 3)
        {
            if (GameProData.Inst().player.me.honor >= val)
            {
                ret = true;
            }
        }

        return ret;
    }

    /// <summary>
    /// Fills the detail page from the record. CM shows the apply start as yy.MM.dd HH:mm and RT
    /// shows the no-limit text; other types keep the previous text. The applied flag is shown only
    /// for CM.
    /// </summary>
    void ShowDetail(ESprotMatchData data)
    {
        if (data.type == EESMatchType.CM)
        {
            txtApplyTime.text = data.timeApplyStart.ToString("yy.MM.dd HH:mm");
        }
        else if (data.type == EESMatchType.RT)
        {
            txtApplyTime.text = LanguageManager.GetText(LanguageKey.WINESPORT_APPLY_NOLIMITTIME);
        }

        RefreshCurConTxt(data);

        if (data.type == EESMatchType.CM)
        {
            txtHasApplyTip.text = LanguageManager.GetText(LanguageKey.WINESPORT_APPLYEDCOUNT);
        }
        else if (data.type == EESMatchType.RT)
        {
            txtHasApplyTip.text = LanguageManager.GetText(LanguageKey.WINESPORT_CURPLAYERCOUNT);
        }

        // Places the count 5 units right of the tip label's end, so it follows the label's width.
        // A tip at x -100 with width 80 puts the count at -15.
        Vector3 numPos = txtApplyNum.transform.localPosition;
        numPos.x = txtHasApplyTip.transform.localPosition.x + txtHasApplyTip.width + 5f;
        txtApplyNum.transform.localPosition = numPos;
        txtApplyNum.text = "[b]"+data.numHasApply + "[-]";

        if (data.type == EESMatchType.CM)
        {
            txuApplyedFlag.alpha = data.hasApply ? 1f : 0f;
        }
        else if (data.type == EESMatchType.RT)
        {
            txuApplyedFlag.alpha = 0f;
        }

        SetUIWithdrawEnable(data.hasApply);

        string iconName = string.Empty;

        bool bigIconIsNotAtlas = false;


        // The big reward icon comes from the first reward tier: the first positive item id and its
        // count. If no id is positive, the icon name becomes "null".
        if (data.rewards != null && data.rewards.Length > 0)
        {
            int itemId = 0;
            int itemCount = 0;
            for (int i = 0; i < data.rewards[0].itemIds.Length; i++)
            {
                itemId = data.rewards[0].itemIds[i];
                if (itemId > 0)
                {
                    itemCount = data.rewards[0].itemCounts[i];
                    break;
                }
            }

            if (itemId > 0)
            {
                Item xmlItem = XmlsManager.Inst.item.getDataById(itemId);

                Equipui xmlEquip = null;
                // An id missing from the item table is looked up as equipment. Items of classType
                // 6 and equipment icons are treated as non-atlas sprites and scaled to height 85
                // below.
                if (xmlItem == null)
                {
                    xmlEquip = EquipTool.GetEquipuiDataByEquip(itemId);
                }
                else if (xmlItem.classType == 6)
                {
                    bigIconIsNotAtlas = true;
                }

                if (xmlItem != null && itemCount > 0)
                {
                    // Item ids 1 and 2 use fixed big icons; other items use their picid.
                    if (xmlItem.id == 1)
                    {
                        iconName = "icon_5_icon_coin_big";
                    }
                    else if (xmlItem.id == 2)
                    {
                        iconName = "icon_5_icon_diamond_big";
                    }
                    else
                    {
                        iconName = xmlItem.picid;
                    }

                }
                else if (xmlEquip != null && itemCount != 0)
                {
                    iconName = xmlEquip.spriteid;
                    bigIconIsNotAtlas = true;
                }
                else
                {
                    // "null" is the sentinel for no icon. The show animation below plays only when
                    // the name differs from it.
                    iconName = "null";
                    Debug.LogError("Get ES RewardData Null, rewardid->" + itemId + ",count->" + itemCount);
                }

                // The name label is the "name" child of the icon's parent. It is coloured by
                // quality and left unchanged when no entry was found.
                UILabel lblName = GTool.GetComponentInChildByPath<UILabel>(iconBigReward.transform.parent.gameObject, "name");
                if (xmlItem != null && itemCount > 0)
                {
                    lblName.text = UITools.ChangeLblTextRGB(xmlItem.quality, xmlItem.name);
                }
                else if (xmlEquip != null && itemCount != 0)
                {
                    lblName.text = UITools.ChangeLblTextRGB(xmlEquip.quality, xmlEquip.name);
                }
            }
            else
            {
                iconName = "null";
            }
        }

        iconBigReward.pivot = UIWidget.Pivot.Center;
        UITools.SetHotSprite(iconBigReward, iconName);

        if (bigIconIsNotAtlas)
        {
            //不是图集
            GTool.MakeSpritePerfectByHeight(iconBigReward, 85);
        }
        else
        {
            iconBigReward.MakePixelPerfect();
        }

        if (iconName != "null")
        {
            UIShowAnimUtilBase spri = iconBigReward.GetComponent<UIShowAnimUtilBase>();
            spri.Play();
        }

        //显示图和模式地图名称
        Modes modeData = XmlsManager.Inst.modes.getDataById(data.modelId.ToString());
        XmlMap mapData = XmlsManager.Inst.xmlMap.getDataById(data.mapId.ToString());

        if (modeData == null)
        {
            Debug.LogError("modeData is null,data.modelId->" + data.modelId);
        }
        if (mapData == null)
        {
            Debug.LogError("mapData is null,data.mapId->" + data.mapId);
        }

        txtModel.text = modeData.modeMsg;
        txtMapName.text = mapData.msg;

        // The minimap atlas is chosen from the map's minimap name before the sprite name is set.
        mapicon.atlas = UITools.UpdateAtlas(mapData.minimapName);
        mapicon.spriteName = mapData.minimapName;
    }

    /// <summary>
    /// Runs every fifth frame. It collects applied ids as "id&amp;" pieces and shows the tip when
    /// any applied match starts within TimeShowTab seconds. Otherwise it shows the tip when an
    /// applied id is missing from the saved string, and then trims the saved string to the ids
    /// still applied. With 5 and 7 applied and "5&amp;" saved, the tip shows.
    /// </summary>
    void UpdateHasApplyTip()
    {
        if (Time.frameCount % 5 == 0)
        {
            bool need = false;
            
            StringBuilder sbHasApplys = new StringBuilder();
            foreach (ESprotMatchData md in GameProData.Inst().DataManagerES.winData.matchInfos.Values)
            {
                if (md.hasApply)
                {
                    // Seconds left are counted against serverTime; a match already begun gives
                    // zero or less and does not count.
                    TimeSpan ts = md.timeBegin - GameProData.Inst().DataManagerES.winData.serverTime;
                    int leftSecs = (int)ts.TotalSeconds;
                    if (leftSecs <= ESportManager.TimeShowTab && leftSecs > 0)
                    {
                        need = true;//只要有一个比提示需要立即显示，则显示
                    }
                    sbHasApplys.Append(md.id);
                    sbHasApplys.Append("&");
                }
            }

            if (need)
            {
                gobjHasApplyTip.SetActive(true);
            }
            else
            {
                //将已不存在的赛事从选择中去掉，因为报名赛事是有上限，所以假如已经不存在，占着位置太浪费
                if (IsExistNotOneOfMatchsHasApply(sbHasApplys.ToString()))
                {
                    gobjHasApplyTip.SetActive(true);
                }
                else
                {
                    gobjHasApplyTip.SetActive(false);
                }
                RemoveNotOneOfHasApply(sbHasApplys.ToString());
            }
        }
    }

    /// <summary>
    /// 将已不存在的赛事从选择中去掉，因为报名赛事是有上限，所以假如已经不存在，占着位置太浪费
    /// </summary>
    /// <param name="hasApplys"></param>
    void RemoveNotOneOfHasApply(string hasApplys)
    {
        string savedCheckedsStr = GetSavedMatchsChecked();

        if (!string.IsNullOrEmpty(savedCheckedsStr))
        {
            string[] splits = savedCheckedsStr.Split('&');
            StringBuilder sbNewChecks = new StringBuilder();
            for (int i = 0; i < splits.Length; i++)
            {
                string s = splits[i];
                if (!string.IsNullOrEmpty(hasApplys) && !string.IsNullOrEmpty(s) && hasApplys.Contains((s)))
                {
                    sbNewChecks.Append(s);
                    sbNewChecks.Append("&");
                }
            }
            SaveMatchsChecked(sbNewChecks.ToString());
        }
    }

    /// <summary>
    /// 已经选择的赛事中是否存在一个是已经不存在的了
    /// </summary>
    /// <returns></returns>
    bool IsExistNotOneOfMatchsHasApply(string hasApplys)
    {
        bool ret = false;
        string savedCheckedsStr = GetSavedMatchsChecked();

        string[] arrHasApplys = hasApplys.Split('&');
        for (int i = 0; i < arrHasApplys.Length; i++)
        {
            string str = arrHasApplys[i];
            if (!savedCheckedsStr.Contains(str))
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// Reads the "eschecked" preference, returning an empty string when the key is absent;
    /// OnChangeShowMine and the applied tip share it.
    /// </summary>
    string GetSavedMatchsChecked()
    {
        string result = string.Empty;
        if (PlayerPrefs.HasKey("eschecked"))
        {
            result = PlayerPrefs.GetString("eschecked");
        }

        return result;
    }

    /// <summary>
    /// Overwrites the whole "eschecked" value; callers pass the full joined string.
    /// </summary>
    void SaveMatchsChecked(string val)
    {
        PlayerPrefs.SetString("eschecked", val);
    }

    /// <summary>
    /// With no selection the state is AheadTime, and a canceled match is always Canceled. A CM
    /// match before its apply start is AheadTime. If applied, it is CanJoinRoom within
    /// TimeAheadToFight seconds before the start (still so at the exact start), Fighting after the
    /// start, and HasApply otherwise. If not applied, it is EndTime after the apply end and Normal
    /// before it. RT is always CanJoinRoom.
    /// </summary>
    void UpdateBtnApplyState()
    {
        if (curSelectData == null)
        {
            SetBtnApplyState(EBtnApplyState.AheadTime);
        }
        else
        {
            //是否取消
            if (curSelectData.canceled)
            {
                SetBtnApplyState(EBtnApplyState.Canceled);
                return;
            }

            if (curSelectData.type == EESMatchType.CM)
            {
                if (DateTime.Compare(GameProData.Inst().DataManagerES.winData.serverTime, curSelectData.timeApplyStart) < 0)
                {
                    SetBtnApplyState(EBtnApplyState.AheadTime);
                }
                else
                {
                    if (curSelectData.hasApply)
                    {
                        DateTime tBase = GameProData.Inst().DataManagerES.winData.serverTime;
                        // The first comparison opens the window once server time plus
                        // TimeAheadToFight passes the start, and the second closes it right after
                        // the start.
                        if (tBase.AddSeconds(ESportManager.TimeAheadToFight).CompareTo(curSelectData.timeBegin) > 0
                            && tBase.CompareTo(curSelectData.timeBegin) <= 0)
                        {
                            SetBtnApplyState(EBtnApplyState.CanJoinRoom);
                        }
                        else if(tBase.CompareTo(curSelectData.timeBegin) > 0)
                        {
                            SetBtnApplyState(EBtnApplyState.Fighting);
                        }
                        else
                        {
                            SetBtnApplyState(EBtnApplyState.HasApply);
                        }
                    }
                    else
                    {
                        if (DateTime.Compare(GameProData.Inst().DataManagerES.winData.serverTime, curSelectData.timeApplyEnd) > 0)
                        {
                            SetBtnApplyState(EBtnApplyState.EndTime);
                        }
                        else
                        {
                            SetBtnApplyState(EBtnApplyState.Normal);
                        }
                    }
                }
            }
            else if (curSelectData.type == EESMatchType.RT)
            {
                SetBtnApplyState(EBtnApplyState.CanJoinRoom);
            }
        }
    }

    /// <summary>
    /// The value "-1" turns every frame off. Otherwise frame i is active exactly when the decimal
    /// text of i appears in the value, so "0&amp;2" turns on frames 0 and 2 and turns off frame 1.
    /// </summary>
    void ESporesEffectChange(string value)
    {
        GameObject effectFrame = null;
        value = value == "-1" ? string.Empty : value;
        for (int i = 0; i < effectFrameList.Count; i++)
        {
            effectFrame = effectFrameList[i];
            if (value.IndexOf(i.ToString()) == -1)
            {
                effectFrame.SetActive(false);
            }
            else
            {
                effectFrame.SetActive(true);
            }
        }
    }

    public void Invoke_OpenEsShop()
    {
        // Opens the honor shop, passing this window's id.
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinShopHonor, windowID);
    }

    /// <summary>
    /// Button states computed by UpdateBtnApplyState. SetBtnApplyState uses them for look and text,
    /// and OnClickApply uses them for the click action.
    /// </summary>
    enum EBtnApplyState
    {
        AheadTime,
        Normal,
        HasApply,
        EndTime,
        CanJoinRoom,
        Fighting,
        Canceled,
        NoData
    }
}
