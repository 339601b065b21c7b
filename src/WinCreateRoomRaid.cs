/*
 * Drives the raid-level window. Start wires button clicks, registers broadcast listeners and sends
 * the raid-list and e-sports next-match requests, and OnDestroy releases the same listeners.
 * Network handlers write the shared static currRaidLevelDetails, update the chapter held in
 * WinRaidModelManager.currRaidChapter, and raise flags. Update consumes those flags on the next
 * frame to redraw the chapter info, best score and a random best-drop entry. It also recolours the
 * join buttons every tenth frame and advances the raid manager's server clock. Click handlers gate
 * fights on the chapter's time state and remaining challenge count, and their server replies
 * arrive through the registered listeners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class WinCreateRoomRaid : CSUI.Core.UIBaseWindow
{
    /// <summary>
    /// Set to the live window in Start and returned by the Instance property.
    /// </summary>
    private static WinCreateRoomRaid _instance;
    /// <summary>
    /// Static and shared with other code. It stays null until OnReceiveRaidLevelDetail stores the
    /// first level detail, which is why several handlers check it before use.
    /// </summary>
    public static RaidLevelDetails currRaidLevelDetails;
    /// <summary>
    /// Static flag that is declared here but not read or written anywhere in this class.
    /// </summary>
    public static bool isUseTeam;
    public GameObject PVEsinglePanel;
    public GameObject PveDropPanel;
    /// <summary>
    /// Owns the raid list and the hard-level node selection. It is initialised in Start and
    /// refreshed whenever the raid list reply arrives.
    /// </summary>
    public WinRaidModelManager mRaidListManager;
    public RaidMopupController mopupCtrl;
    public GameObject gobjBtnFastJoin;
    /// <summary>
    /// The UIButton fields are cached from their GameObjects in Start so that RefreshBtnState and
    /// RefreshRaidChapterInfo can recolour them without looking them up every frame.
    /// </summary>
    private UIButton btnFasetJoin;
    public GameObject gobjBtnTeamJoin;
    private UIButton btnTeamJoin;
    public GameObject gobjBtnFightBefore;
    private UIButton btnFightBefore;
    public GameObject gobjBtnMopUp;
    private UIButton btnMopUp;
    public GameObject btnReward;
    public UIButton btnES;
    public GameObject SaodangEffect;
    public UILabel titleTxt;
    public UILabel freemopupTxt;
    public UISprite weaponIcon;
    public UISprite skillIcon;
    public UISprite hardframe;
    public UITexture bgTexture;
    public UITexture bgTextureHard;
    public UIGrid mHardGrid;
    public GameObject btnHardPT;
    public GameObject btnHardKL;
    public GameObject btnHardLY;
    public GameObject effobj;
    public GameObject gobjFPRoot;
    public GameObject gobjRootBestScore;
    public GameObject BestFallObj;
    public BestFallController BestFallCtrl;
    public UILabel gTxtChallengeTimes;
    public UIButton gBtnChallengeBuy;
    public int showAdvanced = -1;
    /// <summary>
    /// Cleared in Start and set once the raid list reply has been handled.
    /// </summary>
    private bool isNET_RECEIVE_RAID_LIST;
    /// <summary>
    /// Entries are addressed by list position; ESporesEffectChange turns an entry on when its index
    /// appears in the guide message.
    /// </summary>
    public List<GameObject> effectFrameList;
    /// <summary>
    /// Starts true and becomes false after the guide sends "-1", so all later effect messages are
    /// ignored.
    /// </summary>
    private bool isGuidePartStep = true;
    /// <summary>
    /// Set by OnReceiveRaidLevelDetail and cleared by Update, which then redraws the chapter info
    /// and mop-up state on the main loop.
    /// </summary>
    private bool isRefreshTitle;
    /// <summary>
    /// Set by a level-detail reply or by the two-second timer, and consumed by Update to pick a new
    /// random best-drop entry.
    /// </summary>
    private bool isRefreshBestFall;
    /// <summary>
    /// Seconds since the last best-drop refresh; Update resets it to zero and raises
    /// isRefreshBestFall once it reaches 2.
    /// </summary>
    private float refreshTime;

    public WinCreateRoomRaid()
    {
    }

    /// <summary>
    /// Treats value as a string of digit indices and shows each effect frame whose index text
    /// occurs in it. For example, "02" with three frames shows frames 0 and 2 and hides frame 1.
    /// </summary>
    private void ESporesEffectChange(string value)
    {
        if (this.isGuidePartStep)
        {
            // "-1" is turned into an empty string, and IndexOf on an empty string returns -1 for
            // every index, so every frame is hidden before guide handling stops.
            bool isEnd = value == "-1";
            value = (!(value == "-1")) ? value : string.Empty;
            for (int i = 0; i < this.effectFrameList.Count; i++)
            {
                GameObject item = this.effectFrameList[i];
                if (value.IndexOf(i.ToString()) == -1)
                {
                    item.SetActive(false);
                }
                else
                {
                    item.SetActive(true);
                }
            }
            if (isEnd)
            {
                this.isGuidePartStep = false;
            }
        }
    }

    /// <summary>
    /// Fills BestFallObj with one randomly chosen best-drop record for the current chapter. It is
    /// called from Update whenever isRefreshBestFall is set, so the shown record can change about
    /// every two seconds. A null list hides the panel, and a null currRaidLevelDetails leaves it as
    /// it is.
    /// </summary>
    public void RefreshBestFall()
    {
        if (currRaidLevelDetails != null)
        {
            List<BestFallClass> bestFallList = GameProData.Inst().GetBestFallList(currRaidLevelDetails.chapterid);
            if (bestFallList != null)
            {
                // The integer overload of Random.Range excludes its maximum, so the index falls
                // between 0 and Count - 1.
                int index = UnityEngine.Random.Range(0, bestFallList.Count);
                BestFallClass class2 = bestFallList[index];
                if (class2 != null)
                {
                    UISprite component = this.BestFallObj.transform.FindChild("Icon").GetComponent<UISprite>();
                    UITools.SetHeadPortrait(component, class2.HeadId);
                    string strName = class2.Name;
                    string str3 = string.Format(LanguageManager.GetText("RAID_TIPS_1"), strName);
                    this.BestFallObj.transform.FindChild("Name").GetComponent<UILabel>().text = strName;
                    this.BestFallObj.transform.FindChild("Name2").GetComponent<UILabel>().text = str3;
                    UISprite sprite = this.BestFallObj.transform.FindChild("Rank").GetComponent<UISprite>();
                    // A level of zero or below is looked up as level 1 for the honour icon, while
                    // the Level label further down still shows the raw value.
                    Levelup titleData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel((class2.Level <= 0) ? 1 : class2.Level);
                    if (titleData != null)
                    {
                        sprite.spriteName = titleData.icon;
                        sprite.atlas = UITools.UpdateAtlas(titleData.icon);
                    }
                    this.BestFallObj.transform.FindChild("Level").GetComponent<UILabel>().text = UITools.GetLevelStr(class2.Level);
                    this.BestFallObj.transform.FindChild("DiamondLabel").GetComponent<UILabel>().text = class2.Diamond.ToString();
                    // The stored time is converted through Utility.Time_tToDateTime and shown as
                    // hour:minute followed by year/month/day.
                    this.BestFallObj.transform.FindChild("TimeLabel").GetComponent<UILabel>().text = Utility.Time_tToDateTime(class2.Time).ToString("HH:mm yyyy/MM/dd");
                    Uibase uiData = new Uibase();
                    EquipTool.GetUIBaseByID(class2.ItemId, ref uiData);
                    // Builds the item line from the quality-coloured item name and a count
                    // formatted for that item's type.
                    this.BestFallObj.transform.FindChild("ItemLabel").GetComponent<UILabel>().text = string.Format(LanguageManager.GetText("RAID_TIPS_2"), UIHandle.GetWeaponQualityColor(uiData.quality, uiData.name), UITools.ParseDataToTimes(class2.Count, uiData.type, null));
                    this.BestFallObj.SetActive(true);
                }
            }
            else
            {
                this.BestFallObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Creates the next-match-time request object without keeping it. The answer is handled by
    /// OnReceiveESNextTime, which Start registers under key 14068.
    /// </summary>
    private void GetNextESMatchTime()
    {
        new NetSendESNextMatchTime();
    }

    /// <summary>
    /// Sets the window id and localised title before InitWindowCoreData and the base Awake logic
    /// run.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.winCreateRoomRaid;
        windowData.HudName = LanguageManager.GetText("WINRAID_HUD_NAME");
        this.InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    /// <summary>
    /// Sets the main menu as the previous window, hides other windows while this one shows, and
    /// uses the texture background as the collider.
    /// </summary>
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        this.preWindowID = HudType.WinMainMenu;
        this.windowData.showMode = CSUI.Core.UIWindowShowMode.HideOther;
        this.windowData.colliderMode = CSUI.Core.UIWindowColliderMode.TextureBg;
    }

    /// <summary>
    /// Opens the full best-drop list for the chapter. It reads currRaidLevelDetails without a null
    /// check, so it expects a level detail to have arrived already.
    /// </summary>
    private void OnBestFallClick(GameObject obj)
    {
        List<BestFallClass> bestFallList = GameProData.Inst().GetBestFallList(currRaidLevelDetails.chapterid);
        if (bestFallList != null)
        {
            this.BestFallCtrl.Show(bestFallList);
        }
    }

    /// <summary>
    /// Sets the e-sports match type before opening the e-sports window.
    /// </summary>
    private void OnBtn_ES()
    {
        GameProData.Inst().DataManagerES.winStartType = EESMatchType.CM;
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESports, null);
    }

    /// <summary>
    /// When current challenges are at or above the maximum, shows a "full" tip. Otherwise it asks
    /// for confirmation with the next price; confirming calls OnComfirmBuyChallenge, and the reply
    /// is handled in OnReceiveRaidBuyChallengeTimes.
    /// </summary>
    private void OnBtnBuyChallengeTImes()
    {
        if (WinRaidModelManager.currRaidChapter.playerChallengeTimes >= WinRaidModelManager.currRaidChapter.playerChallengeTimesMax)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WIN_RAID_CHALLENGETIME_FULL") }, null, null);
        }
        else
        {
            int num = WinRaidModelManager.currRaidChapter.priceByChallengeTimesNext;
            string info = string.Format(LanguageManager.GetText("WIN_RAID_BUY_CHALLENGE_COMFIRM"), num);
            TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { info }, new Callback<object>(this.OnComfirmBuyChallenge), null);
        }
    }

    /// <summary>
    /// Starts a solo fight. Entry is allowed when the chapter is Acting or the level's raidtype is
    /// 1, so raidtype 1 ignores the time window. If neither holds, NoStart and Ended show a tip and
    /// any other state does nothing. The reply comes back through StartFastJointGame.
    /// </summary>
    private void OnBtnFastJoinClick(GameObject gameObj)
    {
        if ((currRaidLevelDetails != null) && (WinRaidModelManager.currRaidChapter != null))
        {
            if ((WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.Acting) || (currRaidLevelDetails.raidtype == 1))
            {
                if (this.CheckChallengeTimes())
                {
                    // Selects battle weapons for mode 0 before checking them, so the check below
                    // sees that selection.
                    GameProData.Inst().equipList.BattleSelectWeaponByMode(0);
                    Dictionary<int, int[]> dictionary = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
                    // A null result from the weapon check means no weapon set can enter the fight,
                    // so the request is not sent.
                    if (dictionary == null)
                    {
                        InfoQueue.I.Enqueue(LanguageManager.GetText("WINFRIEND_TEXT_02"));
                    }
                    else
                    {
                        // The level id is sent with the largest UAV fight value computed from the
                        // usable weapon set.
                        new NetSendRaidStartFight(currRaidLevelDetails.id, UavTool.GetCurrentMaxUavFight(dictionary));
                    }
                }
                else
                {
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WIN_RAID_CHALLENGE_NOT_ENOUGH") }, null, null);
                }
            }
            else if (WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.NoStart)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_NO_START"));
            }
            else if (WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.Ended)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_ENDED"));
            }
        }
    }

    /// <summary>
    /// Opens the pre-fight window with this window as its previous window. It uses the same time
    /// gate as fast join but takes raidtype from the chapter and has no null check on
    /// currRaidChapter.
    /// </summary>
    private void OnBtnFightBeforeClick(GameObject gameObj)
    {
        if ((WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.Acting) || (WinRaidModelManager.currRaidChapter.raidtype == 1))
        {
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.FightBefore, this.windowID, null);
        }
        else if (WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.NoStart)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_NO_START"));
        }
        else if (WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.Ended)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_ENDED"));
        }
    }

    /// <summary>
    /// Hard level 2. The raid list manager reports whether that node can be selected; on success
    /// the button highlight moves, otherwise a tip is queued.
    /// </summary>
    private void OnBtnHardKLClick(GameObject gameObj)
    {
        bool flag = this.mRaidListManager.SelectHardRaidNodeClick(2);
        if (flag)
        {
            this.RefreshBtnsHard(2);
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINRAID_RAIDROOMBTNTIPSEM"));
        }
    }

    /// <summary>
    /// Hard level 3; it behaves like level 2 but uses its own tip text.
    /// </summary>
    private void OnBtnHardLYClick(GameObject gameObj)
    {
        bool flag = this.mRaidListManager.SelectHardRaidNodeClick(3);
        if (flag)
        {
            this.RefreshBtnsHard(3);
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINRAID_RAIDROOMBTNTIPSDY"));
        }
    }

    /// <summary>
    /// Hard level 1. On failure it shows no tip, unlike levels 2 and 3.
    /// </summary>
    private void OnBtnHardPTClick(GameObject gameObj)
    {
        bool flag = this.mRaidListManager.SelectHardRaidNodeClick(1);
        if (flag)
        {
            this.RefreshBtnsHard(1);
        }
    }

    /// <summary>
    /// Opens the single-player mop-up panel only when this level has a pass record with a score of
    /// 4 or more. For example, a best score of 3 shows the tip and a score of 4 opens the panel.
    /// This is the same threshold RefreshRaidMopUp uses to darken or brighten the button.
    /// </summary>
    private void OnBtnMopUpClick(GameObject gameObj)
    {
        bool flag = false;
        int id = currRaidLevelDetails.id;
        if (GameProData.Inst().passRaidDict.ContainsKey(id))
        {
            RaidPassInfo info = GameProData.Inst().passRaidDict[id];
            if (info.score >= 4)
            {
                flag = true;
            }
        }
        if (!flag)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINRAID_PVE_TIP_6"));
        }
        else
        {
            this.PVEsinglePanel.SetActive(true);
            WinPvesigleTC component = this.PVEsinglePanel.GetComponent<WinPvesigleTC>();
            if (null != component)
            {
                component.InitUI();
            }
        }
    }

    /// <summary>
    /// Shows the drop panel for the current level's raid type and chapter; nothing happens before a
    /// level detail has arrived.
    /// </summary>
    private void OnBtnRewardClick(GameObject gameObj)
    {
        if (currRaidLevelDetails != null)
        {
            this.PveDropPanel.SetActive(true);
            // Passes 100 to SetTargetMinPanel for the drop panel before filling it.
            CSUI.Core.GameUtility.SetTargetMinPanel(this.PveDropPanel, 100);
            PveDropPanel component = this.PveDropPanel.GetComponent<PveDropPanel>();
            if (null != component)
            {
                component.ShowRaidList(currRaidLevelDetails.raidtype, currRaidLevelDetails.chapterid);
            }
        }
    }

    /// <summary>
    /// Creates a raid team. Unlike fast join it requires the Acting state, with no raidtype
    /// exception, and it has no null check on currRaidChapter.
    /// </summary>
    private void OnBtnTeamJoinClick(GameObject gameObj)
    {
        if (WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.Acting)
        {
            if (!this.CheckChallengeTimes())
            {
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WIN_RAID_CHALLENGE_NOT_ENOUGH") }, null, null);
            }
            else
            {
                Dictionary<int, int[]> dictionary = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
                if (dictionary == null)
                {
                    // Uses a different message from fast join when no weapon set can enter.
                    InfoQueue.I.Enqueue(LanguageManager.GetText("WINRAID_PVE_TIP_0"));
                }
                else
                {
                    // Hands the chapter to WinRaidTeam before sending the request, so the team
                    // window has it once OnReceiveRaidCreateTeam opens that window.
                    WinRaidTeam.currRaidChapter = WinRaidModelManager.currRaidChapter;
                    new NetSendCreateRaidTeam(currRaidLevelDetails.id, UavTool.GetCurrentMaxUavFight(dictionary));
                }
            }
        }
        else if (WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.NoStart)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_NO_START"));
        }
        else if (WinRaidModelManager.currRaidChapter.timeStateToRaid == ETimeStateToRaid.Ended)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_ENDED"));
        }
    }

    /// <summary>
    /// Waits one frame, swaps in the background texture, then fades its alpha toward 0.7 over 0.1
    /// seconds and back toward 1 over 0.7 seconds once the first tween finishes.
    /// </summary>
    private IEnumerator CoLoadBgTxu(string textureName)
    {
        yield return 0;
        this.bgTexture.mainTexture = AssetCache.Inst.LoadAsset(AssetType.MATERIAL, textureName) as Texture;
        TweenAlpha tween = TweenAlpha.Begin(this.bgTexture.gameObject, 0.1f, 0.7f, 0f);
        tween.SetOnFinished(new EventDelegate.Callback(delegate
        {
            TweenAlpha.Begin(this.bgTexture.gameObject, 0.7f, 1f, 0f);
        }));
    }

    /// <summary>
    /// Counts down once per second, showing the value before each wait. Starting at 3 it shows 3,
    /// 2, 1 and 0; the next decrement reaches -1, which asks the server for the next match time and
    /// ends the loop. The loop also stops once the label compares equal to null.
    /// </summary>
    private IEnumerator CoTimerESTip(UILabel txtTimer, int leftTime)
    {
        while (null != txtTimer)
        {
            txtTimer.text = "[b]" + GTool.FormatTime(leftTime, true) + "[-]";
            yield return new WaitForSeconds(1f);
            leftTime--;
            if (leftTime < 0)
            {
                this.GetNextESMatchTime();
                break;
            }
        }
    }

    /// <summary>
    /// True only when a chapter is selected and it has at least one challenge left; zero or a
    /// negative count gives false.
    /// </summary>
    private bool CheckChallengeTimes()
    {
        bool flag = false;
        if ((WinRaidModelManager.currRaidChapter != null) && (WinRaidModelManager.currRaidChapter.playerChallengeTimes > 0))
        {
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// The dialog argument is ignored; the chapter id alone is sent, and the reply updates the
    /// counts in OnReceiveRaidBuyChallengeTimes.
    /// </summary>
    private void OnComfirmBuyChallenge(object arg1)
    {
        if (WinRaidModelManager.currRaidChapter != null)
        {
            new NetSendRaidBuyChallengeTimes(WinRaidModelManager.currRaidChapter.id);
        }
    }

    /// <summary>
    /// Releases each listener added in Start with the same key and handler, clears the background
    /// texture, and empties the material cache that CoLoadBgTxu loads from.
    /// </summary>
    private void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(14068.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveESNextTime));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x3e82.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveGetRaidListInfos));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x3e84.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveRaidLevelDetail));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x3efa.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveRaidCreateTeam));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x3e86.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveRaidPassLevel));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x1d9a.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveBestFall));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x3f50.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceivePveFreeMopup));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x3f52.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceivePveFreeCount));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x3f54.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveRaidBuyChallengeTimes));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_RAID_EFFECT_CHANGE.ToString(), new Broadcast.Callback<string>(this.ESporesEffectChange));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(0x3f04.ToString(), new Broadcast.Callback<MsgBase>(this.StartFastJointGame));
        this.bgTexture.mainTexture = null;
        AssetCache.Inst.ClearByType(AssetType.MATERIAL);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(14068.ToString());
    }

    /// <summary>
    /// Reads UIToggle.current, so it only gives a meaningful result while a toggle callback is
    /// running. It paints the toggle's "Label" white when on and grey-blue when off.
    /// </summary>
    private void UIUpdateToggleTxt()
    {
        UILabel label = GTool.GetComponentInChildByPath<UILabel>(UIToggle.current.gameObject, "Label");
        if (UIToggle.current.value)
        {
            label.color = Color.white;
        }
        else
        {
            label.color = new Color(0.52156866f, 0.6784314f, 0.7294118f);
        }
    }

    private void OnReceiveBestFall(MsgBase msg)
    {
        MsgBestFall fall = msg as MsgBestFall;
    }

    /// <summary>
    /// Passes the seconds until the next e-sports match to ShowESTip, which starts the countdown.
    /// </summary>
    private void OnReceiveESNextTime(MsgBase arg1)
    {
        MsgESNextTime time = arg1 as MsgESNextTime;
        this.ShowESTip(time.leftTime);
    }

    /// <summary>
    /// Marks the list as received before asking the raid list manager to redraw.
    /// </summary>
    private void OnReceiveGetRaidListInfos(MsgBase arg1)
    {
        this.isNET_RECEIVE_RAID_LIST = true;
        this.mRaidListManager.UpdateShowRaidList();
    }

    /// <summary>
    /// On result 0, writes the new current count, maximum and next price into the chapter entry
    /// keyed by raidid, then redraws the count label and confirms. Result 1 shows a tip, and any
    /// other result is ignored.
    /// </summary>
    private void OnReceiveRaidBuyChallengeTimes(MsgBase arg1)
    {
        MsgRaidBuyChallengeTimes times = arg1 as MsgRaidBuyChallengeTimes;
        if (times.result == 0)
        {
            int raidid = times.raidid;
            GameProData.Inst().raidDataManager.mRaidChapterList[raidid].playerChallengeTimes = times.curTimes;
            GameProData.Inst().raidDataManager.mRaidChapterList[raidid].playerChallengeTimesMax = times.maxTimes;
            GameProData.Inst().raidDataManager.mRaidChapterList[raidid].priceByChallengeTimesNext = times.priceNext;
            this.RefreshUIChallengeTimes();
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WIN_RAID_BUY_SUCCESS") }, null, null);
        }
        else if (1 == times.result)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.WIN_TEAM_RAID_TIPS_7) }, null, null);
        }
    }

    private void OnReceivePveFreeCount(MsgBase msg)
    {
        this.RefreshRaidMopupState();
    }

    /// <summary>
    /// On success, turns the parallel ItemId and ItemCount arrays into reward tips for the first
    /// count entries, skipping id 0, and opens the reward popup only when at least one remains. On
    /// failure, the message key is built from the error id; for example, errorId 3 reads
    /// "WINRAID_RAIDPVEFREEMOPUP_3".
    /// </summary>
    private void OnReceivePveFreeMopup(MsgBase msg)
    {
        MsgPveFreeMopUp up = msg as MsgPveFreeMopUp;
        if (up.errorId == 0)
        {
            List<TipsUibase> list = new List<TipsUibase>();
            for (int i = 0; i < up.count; i++)
            {
                TipsUibase rewardElem = this.GetRewardElem(up.ItemId[i], up.ItemCount[i]);
                if (rewardElem != null)
                {
                    list.Add(rewardElem);
                }
            }
            if (list.Count > 0)
            {
                object[] objArray = new object[] { 0, list.ToArray() };
                TipPropSubWin.ShowPropReward(objArray, null);
            }
        }
        else
        {
            string text = LanguageManager.GetText("WINRAID_RAIDPVEFREEMOPUP_" + up.errorId);
            InfoQueue.I.Enqueue(text);
        }
    }

    /// <summary>
    /// Returns null for item id 0. Otherwise it fills a tip from the item id and sets its quantity
    /// to count.
    /// </summary>
    private TipsUibase GetRewardElem(int id, int count)
    {
        if (id != 0)
        {
            TipsUibase tips = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(id, ref tips);
            if (tips != null)
            {
                tips.num = count;
                return tips;
            }
        }
        return null;
    }

    /// <summary>
    /// Result 0 clears the chat list and opens the team window. Results 3, 4 and 5 map to the
    /// not-enough, not-started and ended tips, and any other result is ignored.
    /// </summary>
    private void OnReceiveRaidCreateTeam(MsgBase arg1)
    {
        MsgCreateRaidTeam team = arg1 as MsgCreateRaidTeam;
        if (team.result == 0)
        {
            ProxyPlayer.Instance.Chats.Clear();
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinRaidTeam, null);
        }
        else if (3 == team.result)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WIN_RAID_CHALLENGE_NOT_ENOUGH") }, null, null);
        }
        else if (4 == team.result)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_NO_START"));
        }
        else if (5 == team.result)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_ENDED"));
        }
    }

    /// <summary>
    /// Stores the level detail and copies its name, player cap, difficulty and raid type into
    /// WinRaidModelManager's statics. It then writes the challenge counts into the level's chapter.
    /// The redraw is left to Update through the two flags, so it happens on the next frame.
    /// </summary>
    private void OnReceiveRaidLevelDetail(MsgBase arg1)
    {
        MsgRaidLevel level = arg1 as MsgRaidLevel;
        currRaidLevelDetails = level.mDetails;
        WinRaidModelManager.currChapterTitleSub = currRaidLevelDetails.name;
        WinRaidModelManager.currMaxPlayer = currRaidLevelDetails.maxman;
        WinRaidModelManager.currRaidDifLevel = currRaidLevelDetails.hardid;
        WinRaidModelManager.curRaidType = currRaidLevelDetails.raidtype;
        RaidChapter raidChapterById = GameProData.Inst().raidDataManager.GetRaidChapterById(currRaidLevelDetails.chapterid);
        raidChapterById.playerChallengeTimes = level.playerChallengeTimes;
        raidChapterById.playerChallengeTimesMax = level.playerChallengeTimesMax;
        raidChapterById.priceByChallengeTimesNext = level.priceByChallengeTimesNext;
        this.isRefreshTitle = true;
        this.isRefreshBestFall = true;
        GameObject gameObjectInChildByPathSimple = GTool.GetGameObjectInChildByPathSimple(base.gameObject, "windowOther/topRightTitle");
        if (null != gameObjectInChildByPathSimple)
        {
            gameObjectInChildByPathSimple.SetActive(true);
        }
        this.btnReward.SetActive(true);
        // The guide is notified only after the detail and chapter counts are stored.
        GuideManager.Inst.guidePartManager.OnRaidGuide();
    }

    private void OnReceiveRaidPassLevel(MsgBase arg1)
    {
        this.RefreshUIChallengeTimes();
    }

    /// <summary>
    /// A positive score shows the grade icon and hides the "none" text; zero or below does the
    /// reverse. Stars 1 to 5 are filled while the score reaches their index, so a score of 3 fills
    /// stars 1 to 3 and leaves 4 and 5 empty.
    /// </summary>
    private void RefreshBestScore(int bestScore)
    {
        UISprite componentInChildByPath = GTool.GetComponentInChildByPath<UISprite>(this.gobjRootBestScore, "IconScore");
        UILabel label = GTool.GetComponentInChildByPath<UILabel>(this.gobjRootBestScore, "TipNone");
        if (bestScore > 0)
        {
            componentInChildByPath.alpha = 1f;
            label.alpha = 0f;
        }
        else
        {
            label.alpha = 1f;
            componentInChildByPath.alpha = 0f;
        }
        componentInChildByPath.spriteName = UITools.PVEGradeToSpriteName((ERaidGrade) bestScore);
        for (int i = 1; i <= 5; i++)
        {
            UISprite sprite2 = GTool.GetComponentInChildByPath<UISprite>(this.gobjRootBestScore, "Grid/Star" + i);
            if (bestScore >= i)
            {
                sprite2.spriteName = "comm_1_icon_star_wrj";
            }
            else
            {
                sprite2.spriteName = "comm_1_icon_star_1_wrj";
            }
        }
    }

    /// <summary>
    /// Resets all three difficulty sprites to their unselected names, then switches the chosen one
    /// to its "_1" variant and picks green, yellow or red for the frame. A value outside 1 to 3
    /// leaves all three unselected with green. The frame's alpha is set to 0, so only its colour
    /// changes.
    /// </summary>
    private void RefreshBtnsHard(int hard)
    {
        Color green = Color.green;
        UISprite componentInChildren = this.btnHardPT.GetComponentInChildren<UISprite>();
        UISprite sprite3 = this.btnHardKL.GetComponentInChildren<UISprite>();
        UISprite sprite4 = this.btnHardLY.GetComponentInChildren<UISprite>();
        componentInChildren.spriteName = "mult_icon_nd_pt";
        sprite3.spriteName = "mult_icon_nd_kn";
        sprite4.spriteName = "mult_icon_nd_ly";
        if (hard == 1)
        {
            componentInChildren.spriteName = "mult_icon_nd_pt_1";
            green = Color.green;
        }
        else if (hard == 2)
        {
            sprite3.spriteName = "mult_icon_nd_kn_1";
            green = new Color(0.9254902f, 0.7372549f, 0.09019608f);
        }
        else if (hard == 3)
        {
            sprite4.spriteName = "mult_icon_nd_ly_1";
            green = new Color(0.8666667f, 0.1254902f, 0.1254902f);
        }
        if (null != this.hardframe)
        {
            this.hardframe.color = green;
            this.hardframe.alpha = 0f;
        }
    }

    /// <summary>
    /// Tints the background overlay for Normal, Hard, Hell or Nightmare; any other difficulty keeps
    /// the current colour.
    /// </summary>
    private void RefreshHardTexture(EDiffRaid diffForMP)
    {
        switch (diffForMP)
        {
            case EDiffRaid.Normal:
                this.bgTextureHard.color = new Color32(0x18, 0x86, 13, 0xff);
                break;

            case EDiffRaid.Hard:
                this.bgTextureHard.color = new Color32(0xa7, 0x7f, 5, 0xff);
                break;

            case EDiffRaid.Hell:
                this.bgTextureHard.color = new Color32(0x86, 13, 13, 0xff);
                break;

            case EDiffRaid.Nightmare:
                this.bgTextureHard.color = new Color32(0x8e, 0x3f, 0xc6, 0xff);
                break;
        }
    }

    /// <summary>
    /// Redraws the level panel from currRaidLevelDetails and the current chapter, so both must be
    /// set first. It fills the "chapter-level" title, the required and current fight power, and the
    /// reward icons. For raidtype 1 it also builds the difficulty buttons. It then sets the
    /// background tint, background texture, challenge count and which of the mop-up or team buttons
    /// is shown.
    /// </summary>
    private void RefreshRaidChapterInfo()
    {
        string str = string.Format("{0}-{1}", WinRaidModelManager.currChapterTitle, currRaidLevelDetails.name);
        if (null != this.titleTxt)
        {
            this.titleTxt.text = str;
        }
        UILabel componentInChildByPath = GTool.GetComponentInChildByPath<UILabel>(this.gobjFPRoot, "FPReq");
        componentInChildByPath.text = string.Format(LanguageManager.GetText("RAID_NEED_FIGHTING"), currRaidLevelDetails.fighting.ToString());
        UILabel label2 = GTool.GetComponentInChildByPath<UILabel>(this.gobjFPRoot, "FPCur");
        // The current fight power uses the same weapon check and UAV maximum that the join
        // handlers send to the server.
        Dictionary<int, int[]> battleWeapon = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
        label2.text = string.Format(LanguageManager.GetText("RAID_CURR_FIGHTING"), UavTool.GetCurrentMaxUavFight(battleWeapon).ToString());
        Uibase uiData = new Uibase();
        EquipTool.GetUIBaseByID(currRaidLevelDetails.goodid, ref uiData);
        if (null != this.weaponIcon)
        {
            this.weaponIcon.spriteName = uiData.spriteid;
            this.weaponIcon.atlas = UITools.UpdateAtlas(uiData.spriteid);
            this.weaponIcon.MakePixelPerfect();
        }
        if (null != this.skillIcon)
        {
            // The skill icon shows only when the reward item is a UAV skill material.
            this.skillIcon.gameObject.SetActive((uiData.type == CUSTOMTYPE.UAVSKILLMATERIAL) ? true : false);
            this.skillIcon.spriteName = UITools.GetSpriteBySkill(uiData.quality);
        }
        if (currRaidLevelDetails.raidtype == 1)
        {
            // Visits difficulties 1 to 3. A difficulty counts as present when any chapter node has
            // that hard value, and its lock state comes from the last matching node seen.
            for (int i = 1; i <= 3; i++)
            {
                int tempHard = i;
                bool flag = false;
                int num2 = 0;
                foreach (RaidChapterNode node in WinRaidModelManager.currRaidChapter.nodeDict.Values)
                {
                    if (node.hard == tempHard)
                    {
                        flag = true;
                        num2 = node.islock;
                    }
                }
                Transform transform = null;
                if (tempHard == 1)
                {
                    if (null != this.btnHardPT)
                    {
                        this.btnHardPT.SetActive(flag);
                        // Assigns onClick rather than adding to it, so repeated redraws keep a
                        // single handler per button.
                        UIEventListener.Get(this.btnHardPT).onClick = new UIEventListener.VoidDelegate(this.OnBtnHardPTClick);
                        transform = this.btnHardPT.transform.FindChild("lock");
                    }
                }
                else if (tempHard == 2)
                {
                    if (null != this.btnHardKL)
                    {
                        this.btnHardKL.SetActive(flag);
                        UIEventListener.Get(this.btnHardKL).onClick = new UIEventListener.VoidDelegate(this.OnBtnHardKLClick);
                        transform = this.btnHardKL.transform.FindChild("lock");
                    }
                }
                else if ((tempHard == 3) && (null != this.btnHardLY))
                {
                    this.btnHardLY.SetActive(flag);
                    UIEventListener.Get(this.btnHardLY).onClick = new UIEventListener.VoidDelegate(this.OnBtnHardLYClick);
                    transform = this.btnHardLY.transform.FindChild("lock");
                }
                if (null != transform)
                {
                    // islock equal to 1 hides the lock icon; any other value shows it.
                    if (num2 == 1)
                    {
                        transform.gameObject.SetActive(false);
                    }
                    else
                    {
                        transform.gameObject.SetActive(true);
                    }
                }
            }
            if (null != this.mHardGrid)
            {
                this.mHardGrid.Reposition();
            }
            // Marks the current level as the chapter's selected hard node and highlights its
            // difficulty. This requires the level id to be a key in nodeDict.
            int id = currRaidLevelDetails.id;
            WinRaidModelManager.currRaidChapter.selectHardRaidId = id;
            int hard = WinRaidModelManager.currRaidChapter.nodeDict[id].hard;
            this.RefreshBtnsHard(hard);
        }
        // Sets the three buttons' visibility again from raidtype alone. For raidtype 1 this leaves
        // all three active, whatever the loop above found.
        this.btnHardPT.gameObject.SetActive(currRaidLevelDetails.raidtype == 1);
        this.btnHardKL.gameObject.SetActive(currRaidLevelDetails.raidtype == 1);
        this.btnHardLY.gameObject.SetActive(currRaidLevelDetails.raidtype == 1);
        // Raid type 2 takes its tint from the chapter's diffForMP, while type 1 casts the level's
        // hardid to the difficulty enum.
        if (currRaidLevelDetails.raidtype == 2)
        {
            this.RefreshHardTexture(WinRaidModelManager.currRaidChapter.diffForMP);
        }
        else if (currRaidLevelDetails.raidtype == 1)
        {
            this.RefreshHardTexture((EDiffRaid) currRaidLevelDetails.hardid);
        }
        string textureName = currRaidLevelDetails.bgname;
        base.StartCoroutine(this.CoLoadBgTxu(textureName));
        this.RefreshUIChallengeTimes();
        // Raid type 1 shows mop-up and hides team join with normal button colours. Type 2 does the
        // reverse, and RefreshBtnState then keeps its colours in step with the time state.
        if (currRaidLevelDetails.raidtype == 1)
        {
            GTool.SetBtnColorToNormal(this.btnFightBefore);
            GTool.SetBtnColorToNormal(this.btnFasetJoin);
            this.gobjBtnMopUp.SetActive(true);
            this.gobjBtnTeamJoin.SetActive(false);
        }
        else if (currRaidLevelDetails.raidtype == 2)
        {
            this.gobjBtnMopUp.SetActive(false);
            this.gobjBtnTeamJoin.SetActive(true);
        }
    }

    /// <summary>
    /// Reads the best score from the pass record, defaulting to 0 when the level has no record. For
    /// raidtype 1 it tints the mop-up background white when the score is 4 or more and black
    /// otherwise, matching the gate in OnBtnMopUpClick.
    /// </summary>
    private void RefreshRaidMopUp()
    {
        if (currRaidLevelDetails != null)
        {
            int id = currRaidLevelDetails.id;
            bool flag = false;
            int bestScore = 0;
            if (GameProData.Inst().passRaidDict.ContainsKey(id))
            {
                RaidPassInfo info = GameProData.Inst().passRaidDict[id];
                bestScore = info.score;
                if (info.score >= 4)
                {
                    flag = true;
                }
            }
            if ((currRaidLevelDetails != null) && (currRaidLevelDetails.raidtype == 1))
            {
                this.gobjBtnMopUp.transform.FindChild("Background").GetComponent<UISprite>().color = !flag ? Color.black : Color.white;
            }
            this.RefreshRaidMopupState();
            this.RefreshBestScore(bestScore);
        }
    }

    private void RefreshRaidMopupState()
    {
        int state = 0;
    }

    /// <summary>
    /// Shows "current/max" through the localised format, wrapping a zero count in red markup; for
    /// example, 0 of 5 passes "[ff0000]0[-]" and 5.
    /// </summary>
    private void RefreshUIChallengeTimes()
    {
        int playerChallengeTimes = WinRaidModelManager.currRaidChapter.playerChallengeTimes;
        int playerChallengeTimesMax = WinRaidModelManager.currRaidChapter.playerChallengeTimesMax;
        string times = (playerChallengeTimes != 0) ? playerChallengeTimes.ToString() : (string.Empty + "[ff0000]" + playerChallengeTimes + "[-]");
        this.gTxtChallengeTimes.text = string.Format(LanguageManager.GetText("WIN_RAID_TIPS_CHALLENGE_TIMES"), times, playerChallengeTimesMax);
    }

    /// <summary>
    /// Starts the countdown only for a positive time while the window's GameObject is active;
    /// otherwise the label is left unchanged.
    /// </summary>
    private void ShowESTip(int leftTime)
    {
        GameObject owner = GTool.GetGameObjectInChildByPathSimple(this.btnES.gameObject, "TipNext");
        UILabel txtTimer = GTool.GetComponentInChildByPath<UILabel>(owner, "TxtTime");
        if ((leftTime > 0) && base.gameObject.activeSelf)
        {
            base.StopCoroutine("CoTimerESTip");
            base.StartCoroutine(this.CoTimerESTip(txtTimer, leftTime));
        }
    }

    /// <summary>
    /// Clears the shared player list and records this window as the instance. It hides the mop-up,
    /// team and single-player panels until a level detail chooses between them, and wires every
    /// click handler. It also registers the listeners that OnDestroy releases, then asks for the
    /// next e-sports time and the raid list.
    /// </summary>
    private void Start()
    {
        GameProData.Inst().playerDataList.Clear();
        _instance = this;
        this.isNET_RECEIVE_RAID_LIST = false;
        this.PVEsinglePanel.SetActive(false);
        this.gobjBtnTeamJoin.SetActive(false);
        this.gobjBtnMopUp.SetActive(false);
        UIEventListener.Get(this.gobjBtnFastJoin).onClick = new UIEventListener.VoidDelegate(this.OnBtnFastJoinClick);
        UIEventListener.Get(this.btnReward).onClick = new UIEventListener.VoidDelegate(this.OnBtnRewardClick);
        UIEventListener.Get(this.gobjBtnTeamJoin).onClick = new UIEventListener.VoidDelegate(this.OnBtnTeamJoinClick);
        UIEventListener.Get(this.gobjBtnFightBefore).onClick = new UIEventListener.VoidDelegate(this.OnBtnFightBeforeClick);
        UIEventListener.Get(this.gobjBtnMopUp).onClick = new UIEventListener.VoidDelegate(this.OnBtnMopUpClick);
        UIEventListener.Get(this.BestFallObj).onClick = new UIEventListener.VoidDelegate(this.OnBestFallClick);
        this.gBtnChallengeBuy.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnBtnBuyChallengeTImes)));
        // Caches the UIButtons here; Unity runs Start before the first Update, so RefreshBtnState
        // never sees them unset.
        this.btnFasetJoin = this.gobjBtnFastJoin.GetComponent<UIButton>();
        this.btnTeamJoin = this.gobjBtnTeamJoin.GetComponent<UIButton>();
        this.btnFightBefore = this.gobjBtnFightBefore.GetComponent<UIButton>();
        this.btnMopUp = this.gobjBtnMopUp.GetComponent<UIButton>();
        int num = 1;
        if (PlayerPrefs.HasKey("RaidModeType"))
        {
            num = PlayerPrefs.GetInt("RaidModeType");
        }
        this.hardframe.gameObject.SetActive(false);
        this.btnES.gameObject.SetActive(false);
        this.btnES.onClick.Add(new EventDelegate(new EventDelegate.Callback(this.OnBtn_ES)));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(14068.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveESNextTime));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x3e82.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveGetRaidListInfos));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x3e84.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveRaidLevelDetail));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x3efa.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveRaidCreateTeam));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x3e86.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveRaidPassLevel));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x1d9a.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveBestFall));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x3f50.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceivePveFreeMopup));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x3f52.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceivePveFreeCount));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x3f54.ToString(), new Broadcast.Callback<MsgBase>(this.OnReceiveRaidBuyChallengeTimes));
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_RAID_EFFECT_CHANGE.ToString(), new Broadcast.Callback<string>(this.ESporesEffectChange));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(0x3f04.ToString(), new Broadcast.Callback<MsgBase>(this.StartFastJointGame));
        this.GetNextESMatchTime();
        new NetSendRaidList();
        this.mRaidListManager.Init();
        this.SaodangEffect.SetActive(false);
        // The sweep effect plays only when ReachS is set and this is not the first open. Either
        // way ReachS is cleared, so the effect plays once per setting.
        if (!GameProData.Inst().FirstOpen && GameProData.Inst().ReachS)
        {
            GameProData.Inst().ReachS = false;
            base.StartCoroutine(this.ShowEffect(this.SaodangEffect, 0.5f));
        }
        // On the first open both flags are cleared, so the sweep effect is skipped then.
        if (GameProData.Inst().FirstOpen)
        {
            GameProData.Inst().FirstOpen = false;
            GameProData.Inst().ReachS = false;
        }
    }

    /// <summary>
    /// After the delay the effect is turned off and on again, so it restarts even if it was already
    /// active.
    /// </summary>
    private IEnumerator ShowEffect(GameObject effect, float time = 0.5f)
    {
        yield return new WaitForSeconds(time);
        effect.SetActive(false);
        effect.SetActive(true);
    }

    /// <summary>
    /// Handles the solo-fight reply. Result 8 opens the low-fight-power dialog, and results 9, 10
    /// and 11 show the not-enough, not-started and ended tips. Any other result is treated as a
    /// start: it builds a one-player list for the local player and posts notify 60.
    /// </summary>
    private void StartFastJointGame(MsgBase arg1)
    {
        MsgRaidSingleStartFight fight = arg1 as MsgRaidSingleStartFight;
        if (8 == fight.result)
        {
            OnFightLowTip();
        }
        else if (9 == fight.result)
        {
            TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WIN_RAID_CHALLENGE_NOT_ENOUGH") }, null, null);
        }
        else if (10 == fight.result)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_NO_START"));
        }
        else if (11 == fight.result)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_RAID_TIP_ENDED"));
        }
        else
        {
            int modelId = GameProData.Inst().player.me.modelId;
            BasePlayerInfo me = GameProData.Inst().player.me;
            List<PlayerData> list = new List<PlayerData>();
            // The local player goes in slot 1 as room owner on team 1, with the model id used for
            // both icon and skin; level and VIP level are narrowed to bytes.
            PlayerData item = new PlayerData
            {
                id = me.playerID,
                name = me.playerName,
                postion = 1,
                icon = modelId,
                skinid = modelId,
                lv = (byte) me.level,
                vipLv = (byte) me.vipLevel,
                isHomeowners = 1,
                teamId = 1
            };
            // The guild icon is set only when the player's guild id is non-zero.
            if (ProxyGuild.Instance.MyGuildData.GuildId != 0)
            {
                item.GuildIconId = ProxyGuild.Instance.MyGuildData.IconId;
            }
            item.state = 1;
            item.troops = 1;
            item.CountryId = me.CountryFlagId;
            // UAV data is added to the entry before it becomes the shared playerDataList.
            ServerEquipData.Inst().SetUavDataToPlayerData(item);
            list.Add(item);
            GameProData.Inst().playerDataList = list;
            ReceiveNotify.AddMessage(60);
        }
    }

    /// <summary>
    /// Static so it can be called without a window instance; it queues the fight-count tip.
    /// </summary>
    public static void OnFightCountTip()
    {
        InfoQueue.I.Enqueue(LanguageManager.GetText("WINRAID_PVE_TIP_7"));
    }

    /// <summary>
    /// Static so the reply handler and other code can call it without an instance. It opens a
    /// dialog whose six-slot text array leaves two slots null. One callback opens the UAV window
    /// and the other opens the warehouse.
    /// </summary>
    public static void OnFightLowTip()
    {
        object[] subtitle = new object[] { LanguageManager.GetText("WINRAID_PVE_TIP_1"), null, LanguageManager.GetText("WINRAID_PVE_TIP_3"), LanguageManager.GetText("WINRAID_PVE_TIP_2"), LanguageManager.GetText("WINRAID_PVE_TIP_4"), null };
        TipExpand.AddTipMsg(TipType.DialogBox, subtitle, new Callback<object>(WinCreateRoomRaid.OpenWinUav), new Callback<object>(WinCreateRoomRaid.OpenWarehouse));
    }

    /// <summary>
    /// Opens the warehouse with this raid window as its previous window.
    /// </summary>
    private static void OpenWarehouse(object obj)
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinWarehouse, HudType.winCreateRoomRaid, null);
    }

    /// <summary>
    /// Opens the UAV window with this raid window as its previous window.
    /// </summary>
    private static void OpenWinUav(object obj)
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinUAV, HudType.winCreateRoomRaid, null);
    }

    /// <summary>
    /// Hides the shared UI model after the base window has shown.
    /// </summary>
    public override void ShowWindow()
    {
        base.ShowWindow();
        UIModelManager.Instance.SetModelActive(false);
    }

    /// <summary>
    /// Chapter info is redrawn before the mop-up state, which reads the same level detail.
    /// refreshTime restarts only when a best-drop refresh runs, so the flag set once two seconds
    /// pass is consumed on the following frame. Button state and the server clock are updated on
    /// every frame.
    /// </summary>
    private void Update()
    {
        if (this.isRefreshTitle)
        {
            this.isRefreshTitle = false;
            this.RefreshRaidChapterInfo();
            this.RefreshRaidMopUp();
        }
        if (this.isRefreshBestFall)
        {
            this.isRefreshBestFall = false;
            this.refreshTime = 0f;
            this.RefreshBestFall();
        }
        this.refreshTime += Time.deltaTime;
        if (this.refreshTime >= 2f)
        {
            this.isRefreshBestFall = true;
        }
        this.RefreshBtnState();
        this.UpdateServerTime();
    }

    /// <summary>
    /// Advances the raid manager's server time by each frame's scaled delta, so it keeps moving
    /// between server updates while this window runs.
    /// </summary>
    private void UpdateServerTime()
    {
        GameProData.Inst().raidDataManager.timeServer = GameProData.Inst().raidDataManager.timeServer.AddSeconds((double) Time.deltaTime);
    }

    /// <summary>
    /// Runs on every tenth frame and only for raidtype 2 chapters. It greys the join buttons
    /// outside the Acting state and restores them during it. Only colours change; the click
    /// handlers check the time state themselves.
    /// </summary>
    private void RefreshBtnState()
    {
        if (((Time.frameCount % 10) == 0) && ((WinRaidModelManager.currRaidChapter != null) && (WinRaidModelManager.currRaidChapter.raidtype == 2)))
        {
            switch (WinRaidModelManager.currRaidChapter.timeStateToRaid)
            {
                case ETimeStateToRaid.NoStart:
                case ETimeStateToRaid.Ended:
                    GTool.SetBtnColorToDisable(this.btnFightBefore);
                    GTool.SetBtnColorToDisable(this.btnTeamJoin);
                    GTool.SetBtnColorToDisable(this.btnFasetJoin);
                    break;

                case ETimeStateToRaid.Acting:
                    GTool.SetBtnColorToNormal(this.btnFightBefore);
                    GTool.SetBtnColorToNormal(this.btnTeamJoin);
                    GTool.SetBtnColorToNormal(this.btnFasetJoin);
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the window recorded in Start, or creates one with new when none has been recorded
    /// yet.
    /// </summary>
    public static WinCreateRoomRaid Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = new WinCreateRoomRaid();
            }
            return _instance;
        }
    }
}
