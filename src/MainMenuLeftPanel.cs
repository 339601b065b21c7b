/*
 * Drives the left block of the main menu. Start sets the initial visibility of buttons and hints
 * from the player level, a guide flag in PlayerPrefs, activity data and running config. It also
 * registers two broadcast listeners for the luck-range and drone hints, and these are the same
 * private toggles Start calls directly, so a later broadcast overrides the state set here.
 * OnDestroy removes both registrations. Update re-reads the shared video red-dot flag every frame,
 * and the public Invoke_ methods are click handlers that open windows or start a match.
 */
using Broadcast;
using CSUI.Core;
using UnityEngine;

/// <summary>
/// 主界面左侧板块
/// </summary>
public class MainMenuLeftPanel : MonoBehaviour
{
    /// <summary>
    /// Parents for the red-point markers created in Start; both must be assigned before Start runs.
    /// </summary>
    public Transform WonderfulActivityRedPointRoot;
    public Transform Daily05RedPointRoot;
    public GameObject guideInfo;
    public GameObject ButtonDaily05;
    public GameObject TwitchLock;
    public GameObject UavGuideInfo;  //新功能引导 无人机图标引导红点

    public UISprite TeamTypeSprite;
    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;

    //暴走迷你销售员，黑市购买
    public GameObject BlackMarketButton;

    public GameObject GashaponButton;

    public GameObject TwitchBtn;

    public GameObject HaveNewVideo;

    void Start()
    {
        // The null check lets the panel work without a gashapon button; it is shown only when
        // GashaponLock equals 1, and any other value hides it.
        if (GashaponButton != null)
        {
            GashaponButton.SetActive(GameRunningData.Instance.GashaponLock == 1);
        }

        NotifityPointManager.Instance.CreateNotifityPointEspecial(0, NotifityPointType.WonderfulActivity, WonderfulActivityRedPointRoot);
        NotifityPointManager.Instance.CreateNotifityPointEspecial(0, NotifityPointType.Daily05Sigh, Daily05RedPointRoot);
        //显示幸运范围特效
        BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_SHOW_LUCKRANGE_EFFECT.ToString(), OnLuckRangeShow);
        //幸运无人机图标
        BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_UAV_CHANGE.ToString(), OnUavEffectShow);
        //默认设置为false
        OnLuckRangeShow(false);

        //达到光轮武器开启等级 并且没有引导标记或者引导标记为1可以晃动
        if (GameProData.Inst().player.me.level >= 12)
        {
            // The hint turns on when the guide key at index 5 has never been saved or was saved as
            // 1; any other stored value leaves the false set just above in place.
            if (!PlayerPrefs.HasKey(GuideManager.Inst.guidePartManager.GuidePartKey[5])
               || PlayerPrefs.GetInt(GuideManager.Inst.guidePartManager.GuidePartKey[5]) == 1)
            {
                OnLuckRangeShow(true);
            }
        }

        //幸运无人机 显示不显示该元件交给HUDMANAGER管理
        OnUavEffectShow(false);
        // The drone hint is shown only at level 12 or above while uavStepValue is below 2. For
        // example, level 15 with step 1 shows it, while step 2 leaves it hidden.
        if (GameProData.Inst().player.me.level >= 12)
        {
            if (GameProData.Inst().gameStepData.uavStepValue < 2)
            {
                OnUavEffectShow(true);
            }
        }

        // While the landing-prize message is null the daily button stays hidden; otherwise it is
        // shown only when IsOpen is 1.
        if (ProxyActivity.Instance.MsgActivityLandingPrizeOpen != null)
        {
            ButtonDaily05.SetActive(ProxyActivity.Instance.MsgActivityLandingPrizeOpen.IsOpen == 1 ? true : false);
        }
        else
        {
            ButtonDaily05.SetActive(false);
        }

        TwitchLock.SetActive(false);

        //暴走迷你销售员
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_ALL, true);

        //Twitch红点
        HaveNewVideo.SetActive(GameProData.Inst().isShowRedIconByVideo);

        // ConfigHoverChat has already received ChatParent, so the chat setup still runs but the
        // box starts hidden.
        ChatParent.gameObject.SetActive(false);//聊天框

        //排行榜被遮住
        transform.FindChild("Root/RankButton").gameObject.SetActive(false);
    }

    /// <summary>
    /// Polling keeps the red dot in step with isShowRedIconByVideo even when that flag changes
    /// without any message reaching this panel.
    /// </summary>
    void Update()
    {
        if (HaveNewVideo != null)
        {
            HaveNewVideo.SetActive(GameProData.Inst().isShowRedIconByVideo);
        }
    }

    /// <summary>
    /// Releases exactly the two listeners Start added, with the same keys and handlers, so the
    /// broadcaster keeps no delegates into this destroyed component.
    /// </summary>
    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_SHOW_LUCKRANGE_EFFECT.ToString(), OnLuckRangeShow);
        BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_UAV_CHANGE.ToString(), OnUavEffectShow);
    }

    private void MultiLanguageUILabelInit()
    {
        Transform redPointTipsTransform = transform.GetChild(0);
    }

    //精彩活动
    public void Invoke_WonderfulActivity()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winActivityNew);
    }

    //动态房
    public void Invoke_ToGashapon()
    {
        //大厅转蛋（动态房
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinGashapon);
    }

    //前十排行榜
    public void Invoke_Rank()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winRankList);
    }

    /// <summary>
    /// 切换队伍AOS NATO
    /// </summary>
    public void Invoke_ChangeTeam()
    {
        UIModelManager.Instance.ChangeTeamType();
    }


    /// <summary>
    /// 任务
    /// </summary>
    public void Invoke_Task()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winTaskPanel);
    }

    /// <summary>
    /// 每日激励按钮
    /// </summary>
    public void Invoke_05Panel()
    {
        HudManager.Instance.OpenHud(HudType.Win05Landing, HudLoadType.Loader, true, false);
    }

    /// <summary>
    /// 快速加入
    /// </summary>
    public void Invoke_FastJoin()
    {
        // If CheckStartTip returns true nothing else runs. Otherwise a match starts only when none
        // is in progress, with person mode and weapon selection by mode 0 set first; if a match is
        // already in progress, only the tip is queued.
        if (ESportManager.CheckStartTip())
        {
            return;
        }
        if (!GameProData.Inst().IsMatching)
        {
            GameProData.Inst().FightMatchMode = FightMatchMode.PersonMode;

            GameProData.Inst().equipList.BattleSelectWeaponByMode(0);
            WinMatch.Instance.StartMatch(true);
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip1));
        }
    }

    public void Invoke_BlackMarket()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinBlackMarket);
    }

    public void InvokeTwitch()
    {
        // In any VR mode other than Normal only the tip is queued and the method returns before
        // the platform call.
        if (VRManager._Mode != EVRMode.Normal)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.MAIN_LEFT_tip2));//VR安卓不开放VIDEO界面
            return;
        }
        else
        {
            NetSendNewVideo permission = new NetSendNewVideo();
        }

        PhonePlatformEvent.PlatformOpenZhibo("");
    }

    private void OnLuckRangeShow(bool value)
    {
        // guideInfo has no null check, so it must be assigned, since Start calls this
        // unconditionally.
        guideInfo.SetActive(value);
    }

    private void OnUavEffectShow(bool value)
    {
        if (UavGuideInfo != null)
        {
            UavGuideInfo.SetActive(value);
        }
    }

    /// <summary>
    /// Sets both the object and the shared flag, so the next Update keeps the same state.
    /// </summary>
    private void OnShouwRedPointByVideo(bool isShow)
    {
        HaveNewVideo.SetActive(isShow);
        GameProData.Inst().isShowRedIconByVideo = isShow;
    }
}
