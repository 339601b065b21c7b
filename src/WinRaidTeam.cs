/*
 * Runs the raid team room window. It shows the chosen raid level's title, reward, difficulty and
 * art, and gives the homeowner controls to pick a level, invite players, allow others to enter,
 * recruit and start the fight. On Start it sends requests and registers broadcast listeners. The
 * replies chain from the raid list to the level detail, and each reply only sets a flag, so Update
 * redraws the title or returns to the previous window. Level and chapter state sits in static
 * fields shared with the create-room window, and OnDestroy releases the same listeners and leaves
 * the room.
 */
using CSUI.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WinRaidTeam : UIBaseWindow
{
    public GameObject raidLevelsPanel;
    public GameObject interactivePanel;
    public GameObject btninteractiveOK;
    public GameObject btninteractiveClose;
    public UIToggle toggleMT;
    public UIToggle toggleTreat;
    public UIToggle toggleDps;
    public UIToggle toggleOtherEnter;
    public GameObject btnFastJoin;
    public GameObject btnFightBefore;
    public GameObject btnRecruitJoin;
    public GameObject btnSelectLevel;
    public UILabel titleTxt;
    public UILabel title_txt;
    public UILabel subtitle_txt;
    public UILabel menber_txt;
    public UILabel roomid_txt;
    //奖励道具
    public RewardItem mRewardItem;
    //hard选项框
    public UISprite hardframe;

    public UITexture bgTexture;
    public UITexture bossIconTexture;
    public UILabel boos_desc_txt;
    public UIGrid mHardGrid;
    public UILabel txtDiffTip;

    public GameObject btnInvite;

    /// <summary>
    /// These statics outlive the window instance. Another window sets them before this one opens,
    /// and the level-detail reply overwrites mRaidLevelId.
    /// </summary>
    public static int mRaidLevelId;
    public static int mRaidTeamId;
    public static RaidChapter currRaidChapter;
    /// <summary>
    /// This property proxies the create-room window's static field, so both windows always read and
    /// write the same level details.
    /// </summary>
    public static RaidLevelDetails currRaidLevelDetails
    {
        get { return WinCreateRoomRaid.currRaidLevelDetails; }
        set { WinCreateRoomRaid.currRaidLevelDetails = value;}
    }
    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;
    public RaidInviteFriendPanel raidInviteFriend;
    /// <summary>
    /// Reply handlers set these two flags instead of touching the UI. Update consumes each flag
    /// once and clears it before acting.
    /// </summary>
    private bool isRefreshTitle = false;
    private bool isRefreshKicking = false;

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinRaidTeam;
        windowData.HudName = LanguageManager.GetText("WINRAID_HUD_NAME_TEAM");
        base.InitWindowOnAwake();
        // InitWindowCoreData is called explicitly after the base Awake setup, so the return target
        // and show mode are set for this window.
        this.InitWindowCoreData();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        preWindowID = HudType.winCreateRoomRaid;
        this.windowData.showMode = UIWindowShowMode.HideOther;
        this.windowData.colliderMode = UIWindowColliderMode.TextureBg;
    }

    public override void ShowWindow()
    {
       base.ShowWindow();
    }

    void Start()
    {
        mRewardItem.gameObject.SetActive(false);
        raidLevelsPanel.SetActive(false);
        interactivePanel.SetActive(false);
        UIEventListener.Get(btninteractiveOK).onClick = OnBtnInteractiveOKClick;
        UIEventListener.Get(btninteractiveClose).onClick = OnBtnInteractiveCloseClick;
        UIEventListener.Get(btnSelectLevel).onClick = OnBtnSelectLevelClick;
        UIEventListener.Get(toggleOtherEnter.gameObject).onClick = OnBtnOtherEnterClick;
        UIEventListener.Get(btnInvite).onClick = OnBtnInviteClick;
        // isInRoom stays true from here until OnDestroy sets it back to false.
        GameProData.Inst().isInRoom = true;
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_Room, false);

        UIEventListener.Get(btnFastJoin).onClick = OnBtnFastJoinClick;
        UIEventListener.Get(btnFightBefore).onClick = OnBtnFightBeforeClick;
        UIEventListener.Get(btnRecruitJoin).onClick = OnBtnRecruitJoinClick;


        // Listeners are keyed by the message id converted to a string, and the same four keys are
        // released in OnDestroy.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgIdDefine.RAID_GETLIST_ACK).ToString(), OnReceiveGetRaidListInfos);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgIdDefine.RAID_DETAIL_ACK).ToString(), OnReceiveRaidLevelDetail);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgIdDefine.RAID_KICKING_ACK).ToString(), OnReceiveRaidKicking);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MsgIdDefine.RAID_TEAMINFO_ACK).ToString(), OnReceiveRaidTeamInfo);
        // Without a known chapter, or with no chapters loaded, a known level id starts the chain
        // raid list reply, then level request, then detail reply, then title refresh. With no
        // level id, the window is flagged to close on the next Update.
        if (currRaidChapter == null || GameProData.Inst().raidDataManager.mRaidChapterList.Count == 0)
        {
            if (mRaidLevelId > 0)
            {
                new NetSendRaidList();
            }
            else
            {
                isRefreshKicking = true;
            }
        }
        else
        {
            RefreshRaidChapterTitle();
        }
        new NetSendRaidPlayerReadyState();
    }

    protected override bool CustomReturnLogic()
    {
        // The leave request needs the level id, so nothing is sent if the level details never
        // arrived.
        if (currRaidLevelDetails != null)
            new NetSendRaidLeaveTeam(currRaidLevelDetails.id);
        return base.CustomReturnLogic();
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgIdDefine.RAID_GETLIST_ACK).ToString(), OnReceiveGetRaidListInfos);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgIdDefine.RAID_DETAIL_ACK).ToString(), OnReceiveRaidLevelDetail);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgIdDefine.RAID_KICKING_ACK).ToString(), OnReceiveRaidKicking);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MsgIdDefine.RAID_TEAMINFO_ACK).ToString(), OnReceiveRaidTeamInfo);
        // Room chat history is emptied so a later room starts with no earlier messages.
        GameProData.Inst().chatManager.ChatList[NewChat.part.ChatType.Chat_Room].Clear();
        GameProData.Inst().isInRoom = false;
    }

    void OnReceiveGetRaidListInfos(MsgBase arg1)//获取章节列表
    {
        // The chapter list reply is used only as a trigger to request the current level's details.
        new NetSendRaidLevel(mRaidLevelId);
    }


    void OnReceiveRaidTeamInfo(MsgBase arg1)
    {
        MsgReceiveRaidTeamInfo mReceiveRaidTeamInfo = arg1 as MsgReceiveRaidTeamInfo;
        // An enterState of 0 turns the toggle off, and any other value turns it on.
        if (mReceiveRaidTeamInfo.enterState == 0)
        {
            toggleOtherEnter.Set(false);
        }
        else
        {
            toggleOtherEnter.Set(true);
        }
        if(roomid_txt!=null)
            roomid_txt.text = "" + mReceiveRaidTeamInfo.teamId;
        // The count is shown with NGUI color markup. For example, 2 players and a maxman of 4 give
        // "[008aff]2[-][ffffff]/4[-]".
        if (menber_txt!=null && currRaidLevelDetails != null)
            menber_txt.text = string.Format("[008aff]{0}[-][ffffff]/{1}[-]", GameProData.Inst().playerDataRaidList.Count, currRaidLevelDetails.maxman);
    }

    private void GetCurrRaidChapterData()
    {
        Dictionary<int, RaidChapter> templist = GameProData.Inst().raidDataManager.mRaidChapterList;
        // This takes the first chapter, in dictionary order, whose node dictionary contains the
        // current level id. If none matches, currRaidChapter and the chapter titles keep their old
        // values.
        foreach (RaidChapter rchapter in templist.Values)
        {
            if (rchapter.nodeDict.ContainsKey(mRaidLevelId))
            {
                WinRaidModelManager.currChapterTitle = rchapter.chaptername;
                if(currRaidLevelDetails!=null)
                    WinRaidModelManager.currChapterTitleSub=currRaidLevelDetails.name;
                currRaidChapter = rchapter;
                break;
            }
        }
    }
    void OnBtnFastJoinClick(GameObject gameObj)
    {
        int id = GameProData.Inst().player.me.playerID;
        // Only the player whose id matches playerIdRaidHome may start the fight. Everyone else
        // gets the permission message.
        if (GameProData.Inst().playerIdRaidHome != id)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_AGREE_MEMBER_QUANXIAN));
            return;
        }
        if (currRaidLevelDetails != null)
        {
            GameProData.Inst().equipList.BattleSelectWeaponByMode((int)FightMode.RAID);
            Dictionary<int, int[]> hasMyOwnedEquip = GameProData.Inst().equipList.CheckWeaponCanEnterFight((int)FightMode.RAID);
            // A null result from the equipment check means the player cannot enter a raid fight,
            // so the start is refused.
            if (hasMyOwnedEquip == null)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("WINFRIEND_TEXT_02"));
                return;
            }
            List<PlayerData> templist = GameProData.Inst().playerDataRaidList;
            // Every team member must be locked, reach the level's fighting value and be ready. The
            // first member that fails any check stops the start with that check's message.
            foreach (PlayerData pd in templist)
            {
                if (pd.islock == 0)
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_TEAM_RAID_ROOM_3"));
                    return;
                }
                if (pd.uavfight < currRaidLevelDetails.fighting)
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_TEAM_RAID_ROOM_4"));
                    return;
                }
                if (pd.ready == 0)
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText("WIN_TEAM_RAID_ROOM_5"));
                    return;
                }
            }
            // After the start request, the local player is stored as the only entry of
            // playerDataList, marked as homeowner, ready, team 1, with the current skin, portrait
            // and UAV data. Then the multi-match notification is posted.
            new NetSendRaidTeamStartFight(currRaidLevelDetails.id);
            //本地保存
            int modelIndex = GameProData.Inst().player.me.modelId;//皮肤
            int portraitindex = GameProData.Inst().player.me.icon;//头像
            BasePlayerInfo homeBasePlayerInfo = GameProData.Inst().player.me;
            List<PlayerData> playerDataList = new List<PlayerData>();
            PlayerData homePD = new PlayerData();
            homePD.id = homeBasePlayerInfo.playerID;
            homePD.name = homeBasePlayerInfo.playerName;
            homePD.postion = (int)PlayerControlPositon.RAIDTEAM_HOMEOUWER1;
            homePD.icon = portraitindex;
            homePD.lv = (byte)homeBasePlayerInfo.level;
            homePD.vipLv = (byte)homeBasePlayerInfo.vipLevel;
            homePD.isHomeowners = 1;
            homePD.teamId = 1;
            homePD.state = 1;
            homePD.troops = 1;
            homePD.CountryId = homeBasePlayerInfo.CountryFlagId;
            homePD.ready = 1;
            homePD.skinid = modelIndex;
            ServerEquipData.Inst().SetUavDataToPlayerData(homePD);
            playerDataList.Add(homePD);
            GameProData.Inst().playerDataList = playerDataList;
            ReceiveNotify.AddMessage((int)NotificationType.MultiMatch);

        }
    }
    void OnBtnFightBeforeClick(GameObject gameObj)
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.FightBefore, HudType.WinRaidTeam, null);
    }

    void OnBtnRecruitJoinClick(GameObject gameObj)
    {
        interactivePanel.SetActive(true);
    }

    void OnBtnInteractiveOKClick(GameObject gameObj)
    {
        interactivePanel.SetActive(false);
        string labelText = string.Empty;
        // The checked roles are joined with "/". For example, MT and DPS checked give
        // "text1/text3", and no role checked gives an empty string.
        if (toggleMT.value)
        {
            if (labelText.Length > 0)
                labelText += "/";
            labelText += LanguageManager.GetText("WIN_TEAM_RAID_INVITE_1");
        }
        if (toggleTreat.value)
        {
            if (labelText.Length > 0)
                labelText += "/";
            labelText += LanguageManager.GetText("WIN_TEAM_RAID_INVITE_2");
        }
        if (toggleDps.value)
        {
            if (labelText.Length > 0)
                labelText += "/";
            labelText += LanguageManager.GetText("WIN_TEAM_RAID_INVITE_3");
        }
        string hardStr = string.Empty;
        // A hardid of 1, 2 or 3 picks the difficulty text. Any other value leaves it empty in the
        // message.
        if (currRaidLevelDetails.hardid == 1)
            hardStr = LanguageManager.GetText(LanguageKey.RAIDDIFFNORMAL);
        else if (currRaidLevelDetails.hardid == 2)
            hardStr = LanguageManager.GetText(LanguageKey.RAIDDIFFEM);
        else if (currRaidLevelDetails.hardid == 3)
            hardStr = LanguageManager.GetText(LanguageKey.RAIDDIFFDY);
        string content = LanguageManager.GetText("WIN_TEAM_RAID_INVITE_4");
        // The propaganda text is formatted with the level name, difficulty text and role list, in
        // that order, and sent with mRaidTeamId.
        new NetSendRaidPropaganda(mRaidTeamId, string.Format(content, currRaidLevelDetails.name, hardStr, labelText));
    }

    void OnBtnInteractiveCloseClick(GameObject gameObj)
    {
        interactivePanel.SetActive(false);
    }

    void OnBtnSelectLevelClick(GameObject btn)  //选择关卡
    {
        int id = GameProData.Inst().player.me.playerID;
        // The homeowner toggles the level panel. Opening it refreshes the list of hard chapters
        // for the current level's chapter id and the found chapter's id.
        if (GameProData.Inst().playerIdRaidHome == id)
        {
            if (raidLevelsPanel.activeSelf)
            {
                raidLevelsPanel.SetActive(false);
            }
            else
            {

                raidLevelsPanel.SetActive(true);
                CSUI.Core.GameUtility.SetTargetMinPanel(raidLevelsPanel, 100);
                // This needs both currRaidLevelDetails and currRaidChapter to be already set.
                raidLevelsPanel.GetComponent<RaidTeamPanel>().ShowRaidList((int)RaidChapterType.HARD, currRaidLevelDetails.chapterid, currRaidChapter.id);
            }
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_AGREE_MEMBER_QUANXIAN));
        }
    }
    //邀请、
    void OnBtnInviteClick(GameObject btn)
    {
        int id = GameProData.Inst().player.me.playerID;
        if (GameProData.Inst().playerIdRaidHome == id)
        {
            // The invite mode is a static set before the invite window opens, so that window reads
            // it as a raid invite.
            WinInviteFriendBattle.mInviteFriendType = InviteFriendModeType.Raid;
            CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinInviteFriend,null);
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_AGREE_MEMBER_QUANXIAN));
        }
    }
    void OnBtnOtherEnterClick(GameObject btn)
    {
        int id = GameProData.Inst().player.me.playerID;
        if (GameProData.Inst().playerIdRaidHome == id)
        {
            // The toggle's value has already changed when the click arrives, so it is sent as 1
            // when on and 0 when off.
            if (toggleOtherEnter.value)
            {
                new NetSendRaidOtherEnter(1);
            }
            else
            {
                new NetSendRaidOtherEnter(0);
            }
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_AGREE_MEMBER_QUANXIAN));
        }
    }

    void Update()
    {
        // The title refresh also asks the invite-friend panel to refresh its team info.
        if (isRefreshTitle)
        {
            isRefreshTitle = false;
            this.RefreshRaidChapterTitle();


            raidInviteFriend.RefreshRaidTeamInfo();
        }

        if (isRefreshKicking)
        {
            isRefreshKicking = false;
            // A kick reply, or a Start with no level id, returns to the previous window.
            UIManager.GetInstance().ReturnWindow();
        }
    }

    void OnReceiveRaidLevelDetail(MsgBase arg1)
    {
        MsgRaidLevel mMsgRaidLevel = arg1 as MsgRaidLevel;
        currRaidLevelDetails = mMsgRaidLevel.mDetails;
        // mRaidLevelId follows the level the server returned. The title refresh then compares it
        // against the current chapter.
        mRaidLevelId = currRaidLevelDetails.id;
        WinRaidModelManager.currMaxPlayer = currRaidLevelDetails.maxman;
        isRefreshTitle = true;
    }

    void OnReceiveRaidKicking(MsgBase arg1)               //有玩家退出队伍
    {
        isRefreshKicking = true;
    }

    //刷新标题
    void RefreshRaidChapterTitle()
    {
        if (currRaidChapter == null)
            GetCurrRaidChapterData();
        else
        {
            // The level id is compared with the chapter's id. When they differ, the chapter is
            // searched again, and a failed search keeps the old chapter.
            if (mRaidLevelId != currRaidChapter.id)
            {
                GetCurrRaidChapterData();
            }
        }
        if (currRaidChapter == null)
            return;
        // Everything below reads currRaidLevelDetails, so a found chapter with no level details
        // would fail here.
        string str = currRaidLevelDetails.name;
        if (titleTxt != null)
            titleTxt.text = str;
        if (title_txt != null)
            title_txt.text = WinRaidModelManager.currChapterTitle;
        if (subtitle_txt != null)
            subtitle_txt.text = currRaidLevelDetails.name;
        Uibase rewardUiBase = new Uibase();
        // The level's goodid is resolved to display data, and the reward item is shown with count
        // 1.
        EquipTool.GetUIBaseByID(currRaidLevelDetails.goodid, ref rewardUiBase);
        if (mRewardItem!=null)
        {
            mRewardItem.gameObject.SetActive(true);
            mRewardItem.Init(rewardUiBase, 1);
        }
        // The difficulty tip text and color follow the chapter's diffForMP value. Any other value
        // keeps the previous text.
        switch (currRaidChapter.diffForMP)
        {
            case EDiffRaid.Normal:
                txtDiffTip.text = LanguageManager.GetText("RAIDDIFFNORMAL");
                txtDiffTip.color = new Color32(18, 255, 0, 255);
                break;
            case EDiffRaid.Hard:
                txtDiffTip.text = LanguageManager.GetText("RAIDDIFFEM");
                txtDiffTip.color = new Color32(255, 216, 0, 255);
                break;
            case EDiffRaid.Hell:
                txtDiffTip.text = LanguageManager.GetText("RAIDDIFFDY");
                txtDiffTip.color = new Color32(255, 48, 0, 255);
                break;
            case EDiffRaid.Nightmare:
                txtDiffTip.text = LanguageManager.GetText("NIGHTMARE");
                txtDiffTip.color = new Color32(142, 63, 198, 255);
                break;
            default:
                break;
        }

        string bgTexPath = currRaidLevelDetails.sbgname;
        bgTexture.mainTexture = AssetCache.Inst.LoadAsset(AssetType.MATERIAL, bgTexPath) as Texture;

        string bossIconTexPath = currRaidLevelDetails.boss_icon;
        bossIconTexture.mainTexture = AssetCache.Inst.LoadAsset(AssetType.MATERIAL,bossIconTexPath) as Texture;

        if (boos_desc_txt != null)
            boos_desc_txt.text = currRaidLevelDetails.boss_desc;

        // The background fades to 0.7 alpha over 0.1 seconds. When that finishes, the callback
        // fades it back to full alpha over 0.7 seconds.
        TweenAlpha twa = TweenAlpha.Begin(bgTexture.gameObject, 0.1f, 0.7f);
        //在结束回调
        EventDelegate.Callback tempcb = delegate()
        {
            TweenAlpha badu = TweenAlpha.Begin(bgTexture.gameObject, 0.7f, 1f);
        };
        twa.SetOnFinished(tempcb);
    }

    /// <summary>
    /// These handlers pick the NORMAL, HARD and HELL chapter types for the hard-selection request.
    /// </summary>
    void OnBtnHardPTClick(GameObject gameObj)
    {
        SelectHardRaidNodeClick((int)RaidChapterType.NORMAL);
    }
    void OnBtnHardKLClick(GameObject gameObj)
    {
        SelectHardRaidNodeClick((int)RaidChapterType.HARD);
    }
    void OnBtnHardLYClick(GameObject gameObj)
    {
        SelectHardRaidNodeClick((int)RaidChapterType.HELL);
    }
    public void SelectHardRaidNodeClick(int hard)
    {
        int id = GameProData.Inst().player.me.playerID;
        // Only the homeowner may change the difficulty, and nothing happens without a current
        // chapter.
        if (GameProData.Inst().playerIdRaidHome == id)
        {
            if (currRaidChapter != null)
            {
                // Every node with the requested hard value sends a level request and a select-hard
                // request. If several nodes match, the last one visited stays in selectHardRaidId.
                foreach (RaidChapterNode rchapter in currRaidChapter.nodeDict.Values)
                {
                    if (rchapter.hard == hard)
                    {
                        currRaidChapter.selectHardRaidId = rchapter.id;
                        new NetSendRaidLevel(rchapter.id);
                        new NetSendRaidSelectHard(rchapter.id);
                    }
                }
            }
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_AGREE_MEMBER_QUANXIAN));
        }
    }
}
