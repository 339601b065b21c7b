/*
 * Match-waiting window for ES rooms, reachable through a static instance set on awake or on the
 * first SetVisibleStatic(true). Showing it closes tips and other windows, then Init sizes the left
 * and right slot lists from the room's mode config and fills the slots with the room's players.
 * Slots are moved between the two team roots and a spare root rather than created or destroyed.
 * Each slot is renamed to its index so that name lookups match the positions in the player data.
 * UpdateUI then sets the countdown, the RT player hint and the exit button according to the room
 * state.
 */
using UnityEngine;
using CSUI.Core;

/// <summary>
/// Es匹配窗口
/// </summary>
public class WinESMatch : UIBaseWindow
{
    public GameObject gobjMatchSuccess;

    public UILabel txtTimer;

    public UIButton btnExitESMatch;

    public GameObject rootTeamLeft;
    public GameObject rootTeamRight;

    /// <summary>
    /// 放多余出来的按钮，为增删按钮的方便操作
    /// </summary>
    public GameObject rootTemp;

    /// <summary>
    /// 创建好一批number个按钮放在池里
    /// </summary>
    public GameObject[] itemsPool;

    /// <summary>
    /// 倒计时伸缩动画
    /// </summary>
    public Vector3 scaleForm;

    public float alphaDur;
    public float scaleDur;

    public UILabel txtRTPlayersNeed;

    /// <summary>
    /// Assigned in InitWindowOnAwake and in SetVisibleStatic; nothing here clears it.
    /// </summary>
    private static WinESMatch inst;

    public static WinESMatch Inst
    {
        get
        {
            return inst;
        }
    }

    /// <summary>
    /// With no instance, visible=false does nothing. visible=true asks the UI manager to show the
    /// window, fetches its script, stores it and then calls SetVisible(true). With an instance, the
    /// call only forwards.
    /// </summary>
    public static void SetVisibleStatic(bool visible)
    {
        if (Inst == null)
        {
            if (visible)
            {
                UIManager.GetInstance().ShowWindow(HudType.WinESMatch);
                WinESMatch script = UIManager.GetInstance().GetGameWindowScript<WinESMatch>(HudType.WinESMatch);
                inst = script;
                WinESMatch.Inst.SetVisible(true);
            }
        }
        else
        {
            WinESMatch.Inst.SetVisible(visible);
        }
    }

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinESMatch;
        // Core data is set before the base awake step, so the PopUp type is already in place when
        // the base runs.
        InitWindowCoreData();
        base.InitWindowOnAwake(); 
        inst = this;
        btnExitESMatch.onClick.Add(new EventDelegate(BtnClickExitESMatch));
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        windowData.windowType = UIWindowType.PopUp;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        //显示窗口是，隐藏战斗UI
        UIModelManager.Instance.SetModelActive(false);
    }

    private void BtnClickExitESMatch()
    {
        // Hides the panel, leaves the Photon room and resets local state to None before clearing
        // room data. The match id sent afterwards is whatever curMatchId holds once ClearRoomData
        // has run.
        SetVisible(false);
        PhotonNetwork.LeaveRoom();
        GameProData.Inst().DataManagerES.State = EESState.None;
        GameProData.Inst().DataManagerES.ClearRoomData();
        StopCoroutine(CoTimer(0));
        new NetSendESExitMatch(GameProData.Inst().DataManagerES.curMatchId);
    }

    public void Init()
    {
        HandleMaxPlayer();
        UpdateUI();
    }

    /// <summary>
    /// Slot counts per side come from the mode. For "That" and "Thuav", each side gets half of
    /// needPlayers in RT matches and half of maxpeople otherwise. For "Person", all slots go left
    /// and the right side gets none. Example: maxpeople 10 in a non-RT "That" room gives 5 and 5,
    /// and 7 gives 3 and 3 because of integer division. A missing mode leaves both counts at 0,
    /// which empties both sides.
    /// </summary>
    private void HandleMaxPlayer()
    {
        int leftTeamCount = 0;
        int rightTeamCount = 0;
        Modes xModes = XmlsManager.Inst.modes.getDataById(GameProData.Inst().DataManagerES.roomData.modelId);
        if (xModes != null)
        {
            if (xModes.modeStr == "That" || xModes.modeStr == "Thuav")
            {
                // Team modes move the left list up to y 91; Person mode puts it back at the
                // origin.
                rootTeamLeft.transform.localPosition = new Vector3(0, 91, 0);

                if (GameProData.Inst().DataManagerES.roomData.MatchType == EESMatchType.RT)
                {
                    leftTeamCount = GameProData.Inst().DataManagerES.roomData.needPlayers / 2;
                    rightTeamCount = GameProData.Inst().DataManagerES.roomData.needPlayers / 2;
                }
                else
                {
                    leftTeamCount = xModes.maxpeople / 2;
                    rightTeamCount = xModes.maxpeople / 2;
                }
            }
            else if (xModes.modeStr == "Person")
            {
                rootTeamLeft.transform.localPosition = new Vector3(0, 0, 0);

                if (GameProData.Inst().DataManagerES.roomData.MatchType == EESMatchType.RT)
                {
                    leftTeamCount = GameProData.Inst().DataManagerES.roomData.needPlayers;
                    rightTeamCount = 0;
                }
                else
                {
                    leftTeamCount = xModes.maxpeople;
                    rightTeamCount = 0;
                }
            }
        }

        // Surplus slots leave from index 0 and are parked at rootTemp's origin. Shortfalls are
        // taken from rootTemp's first child, so rootTemp must hold enough spares or GetChild(0)
        // throws. Example: 6 slots with a target of 4 moves 2 out.
        int count = rootTeamLeft.transform.childCount - leftTeamCount;
        if (count > 0)
        {
            for (int i=0;i<count;i++)
            {
                Transform tftr = rootTeamLeft.transform.GetChild(0);
                tftr.parent = rootTemp.transform;
                tftr.localPosition = Vector3.zero;
            }
        }
        else if (count < 0)
        {
            for (int i=0;i<-1*count;i++)
            {
                Transform tftr = rootTemp.transform.GetChild(0);
                tftr.parent = rootTeamLeft.transform;
            }
        }
        // Same balancing for the right side, drawing on the same spare pool as the left side.
        count = rootTeamRight.transform.childCount - rightTeamCount;
        if (count > 0)
        {
            for(int i=0;i<count;i++)
            {
                Transform tftr = rootTeamRight.transform.GetChild(0);
                tftr.parent = rootTemp.transform;
                tftr.localPosition = Vector3.zero;
            }
        }
        else if(count < 0)
        {
            for(int i=0;i<-1*count;i++)
            {
                Transform tftr = rootTemp.transform.GetChild(0);
                tftr.parent = rootTeamRight.transform;
            }
        }
   
        //把位置换下（与服务器的位置匹配）
        for (int i = 0; i < rootTeamLeft.transform.childCount; i++)
        {
            Transform tftr = rootTeamLeft.transform.GetChild(i);
            // These names 0..n-1 are what GetAEmptyPlayerItem looks up by path, so renaming must
            // follow every move between roots.
            tftr.name = i.ToString();
        }
        for (int i = 0; i < rootTeamRight.transform.childCount; i++)
        {
            Transform tftr = rootTeamRight.transform.GetChild(i);
            tftr.name = i.ToString();
        }

        // Reposition lays out the moved slots immediately instead of waiting for the next update.
        UIGrid gridleft = rootTeamLeft.GetComponent<UIGrid>();
        gridleft.Reposition();

        UIGrid gridright = rootTeamRight.GetComponent<UIGrid>();
        gridright.Reposition();
    }

    //倒计时，从leftTime开始
    private System.Collections.IEnumerator CoTimer(int leftTime)
    {
        // Shows leftTime and turns red and pulses at 10 or below. It then counts down once per
        // second and stops when the label goes inactive or the count reaches 0, so 0 itself is
        // never shown. Example: starting at 3 shows 3, 2, 1 and then ends.
        while (true)
        {
            if (!txtTimer.gameObject.activeInHierarchy)
            {
                yield break;
            }

            txtTimer.text = leftTime.ToString();
            if (leftTime <= 10)
            {
                txtTimer.color = Color.red;
                PlayTimerAnim();
            }
            else
            {
                txtTimer.color = Color.white;
            }

            yield return new WaitForSeconds(1f);
            if (!txtTimer.gameObject.activeInHierarchy)
            {
                yield break;
            }
            leftTime--;

            if (leftTime <= 0)
            {
                yield break;
            }
        }
    }

    //倒计时动画
    private void PlayTimerAnim()
    {
        // Reuses the tweens already on the label and adds them on first use. Resetting before
        // reconfiguring restarts the fade from 0 to full and the shrink from scaleForm to normal
        // size on each tick.
        TweenAlpha tweenAlpha = txtTimer.GetComponent<TweenAlpha>();
        if (tweenAlpha == null)
        {
            tweenAlpha = txtTimer.gameObject.AddComponent<TweenAlpha>();
        }
        else
        {
            tweenAlpha.ResetToBeginning();
        }
        tweenAlpha.from = 0;
        tweenAlpha.to = 1f;
        tweenAlpha.duration = alphaDur;
        tweenAlpha.PlayForward();

        TweenScale tweenScale = txtTimer.GetComponent<TweenScale>();
        if (tweenScale == null)
        {
            tweenScale = txtTimer.gameObject.AddComponent<TweenScale>();
        }
        else
        {
            tweenScale.ResetToBeginning();
        }
        tweenScale.from = scaleForm;
        tweenScale.to = Vector3.one;
        tweenScale.duration = scaleDur;
        tweenScale.PlayForward();
    }

    /// <summary>
    /// Showing activates the window, closes all tips without callbacks, hides four other windows,
    /// rebuilds the slots through Init and adds a FIGHTCHALLENGEWIN notify message. Hiding only
    /// deactivates gobjMatchSuccess and leaves the window object active.
    /// </summary>
    public void SetVisible(bool visible)
    {
        if (visible)
        {
            gameObject.SetActive(true);
            gobjMatchSuccess.SetActive(visible);

            TipSystem.Inst.CloseAllTipWithoutCallback();
            UIManager.GetInstance().HideWindow(HudType.winActivityNew);
            UIManager.GetInstance().HideWindow(HudType.WinActivityPicsPop);
            UIManager.GetInstance().HideWindow(HudType.WinESResultHasReward);
            UIManager.GetInstance().HideWindow(HudType.WinESResultNoReward);

            Init();
            ReceiveNotify.AddMessage(ReceiveType.FIGHTCHALLENGEWIN);
        }
        else
        {
            gobjMatchSuccess.SetActive(visible);
        }
    }

    public bool IsVisible()
    {
        // Visibility is judged by gobjMatchSuccess, the same object SetVisible(false) turns off.
        return gobjMatchSuccess.activeInHierarchy;
    }

    public static bool IsVisibleStatic()
    {
        return (Inst != null && Inst.IsVisible());
    }

    public void UpdateUI()
    {
        // A missing or empty player list gets the local player added first, so the placement loop
        // below has data to place.
        if(GameProData.Inst().DataManagerES.roomData.players == null ||
            GameProData.Inst().DataManagerES.roomData.players.Length == 0)
        {
            GameProData.Inst().DataManagerES.roomData.AddSelf();
        }

        //先清一遍
        foreach (Transform child in rootTeamLeft.transform)
        {
            PlayerItemByRoom item = child.gameObject.GetComponent<PlayerItemByRoom>();
            item.UpdateUI(null, FightTeam.TeamA);
        }
        foreach (Transform child in rootTeamRight.transform)
        {
            PlayerItemByRoom item = child.gameObject.GetComponent<PlayerItemByRoom>();
            item.UpdateUI(null, FightTeam.TeamB);
        }
        //再填充
        bool uav = false;
        // The mode is looked up here by the id's string form. uav stays false unless that mode
        // exists with uav equal to 1; when it is false, each player's uavid is zeroed.
        Modes mode = XmlsManager.Inst.modes.getDataById(GameProData.Inst().DataManagerES.roomData.modelId.ToString());
        if (mode != null && mode.uav == 1)
        {
            uav = true;
        }
        for(int i=0;i< GameProData.Inst().DataManagerES.roomData.players.Length;i++)
        {
            PlayerData data = GameProData.Inst().DataManagerES.roomData.players[i];
            // postion picks the side: 0 for either, 1 for left, 2 for right. It is also copied
            // into troops. A player with no free slot is skipped, and every filled slot is drawn
            // with TeamA whichever side it is on.
            PlayerItemByRoom item = GetAEmptyPlayerItem(data.postion);
            data.troops = data.postion;
            if (item != null)
            {
                if (!uav)
                {
                    data.uavid = 0;
                }
                item.UpdateUI(data, FightTeam.TeamA);
            }
        }

        //伏击赛时 有人数要求
        if (GameProData.Inst().DataManagerES.roomData.MatchType == EESMatchType.RT)
        {
            // Shows how many players are still missing; for example, needing 6 with 4 present
            // shows 2. Otherwise the hint is cleared.
            int needPlayerCount = GameProData.Inst().DataManagerES.roomData.needPlayers;
            int nowPlayerCount = GameProData.Inst().DataManagerES.roomData.players.Length;
            if (nowPlayerCount < needPlayerCount)
            {
                txtRTPlayersNeed.text = string.Format(LanguageManager.GetText(LanguageKey.WINESPORTS_ESRTPLAYERTIP), needPlayerCount - nowPlayerCount);
            }
            else
            {
                txtRTPlayersNeed.text = string.Empty;
            }
        }
        else
        {
            txtRTPlayersNeed.text = string.Empty;
        }

        if (GameProData.Inst().DataManagerES.State == EESState.WaitForStart)
        {
            //倒计时
            int lefttime = GameProData.Inst().DataManagerES.roomData.leftTime;
            // A positive leftTime starts the countdown. Zero or less shows the white matching text
            // instead, and the exit button is offered only in this waiting state.
            if (lefttime > 0)
            {
                StartCoroutine(CoTimer(lefttime));
            }
            else
            {
                txtTimer.color = Color.white;
                txtTimer.text = LanguageManager.GetText(LanguageKey.WINESPORTS_ESMATCHING);
            }
            btnExitESMatch.gameObject.SetActive(true);
        }
        else if (GameProData.Inst().DataManagerES.State == EESState.MatchSuccess
             || GameProData.Inst().DataManagerES.State == EESState.Fighting)
        {
            txtTimer.text = LanguageManager.GetText(LanguageKey.WINESPORT_MATCH_START);
            btnExitESMatch.gameObject.SetActive(false);
        }
        else if (GameProData.Inst().DataManagerES.State == EESState.WaitForNext)
        {
            txtTimer.text = LanguageManager.GetText(LanguageKey.WINESPORT_MATCHING);
            btnExitESMatch.gameObject.SetActive(false);
        }
    }

    //找到一个空位置
    private PlayerItemByRoom GetAEmptyPlayerItem(byte camp)
    {
        PlayerItemByRoom re = null;
        // Scans slot names 0 to 11 in order, checking left before right at each index when camp is
        // 0, and returns the first slot with no Data. Returns null when no slot is free or camp is
        // not 0, 1 or 2, and never finds a slot past index 11.
        for (int i = 0; i < 12; i++)
        {
            PlayerItemByRoom leftItem = GTool.GetComponentInChildByPath<PlayerItemByRoom>(rootTeamLeft, i.ToString());
            PlayerItemByRoom rightItem = GTool.GetComponentInChildByPath<PlayerItemByRoom>(rootTeamRight, i.ToString());
            if (camp == 0 || camp == 1)
            {
                if (leftItem != null && leftItem.Data == null)
                {
                    re = leftItem;
                    break;
                }
            }
            if (camp == 0 || camp == 2)
            {
                if (rightItem != null && rightItem.Data == null)
                {
                    re = rightItem;
                    break;
                }
            }
        }

        return re;
    }
}
