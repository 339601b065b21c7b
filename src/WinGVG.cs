/*
 * Guild-versus-guild lobby window. Start fills the guild header from ProxyGuild, subscribes four
 * broadcast handlers keyed by message numbers, and sends the matching info, record, team-list and
 * reward requests. Replies store the schedule and server time, fill the record labels, rebuild the
 * team grid from ItemTeam clones, or hand the reward list to GvGRewardPanel. Update advances the
 * stored server time each counted second and re-requests the team list every five. The create-room
 * button checks VR mode, the daily open window and the member's job rank, and OnDestroy releases
 * the same four listeners.
 */
using System;
using System.Collections.Generic;
using Combat.Data;
using CSUI.Core;
using Fighting;
using NewChat.part;
using UnityEngine;

public class WinGVG : UIBaseWindow
{
    private static WinGVG _instance;

    public GameObject ChatParent;
    public GameObject HoverChatPrefabs; //竖排聊天预设

    public UIScrollView uiScrollView;

    public UIGrid uiGrid;

    /// <summary>
    /// Template row, hidden in Start and cloned under uiGrid when the team list has more entries
    /// than the grid has children.
    /// </summary>
    public GameObject ItemTeam;

    public GuildIconItem GuildIconPfb;

    public GameObject IconArchor;

    /// <summary>
    /// Component of the clone of GuildIconPfb made under IconArchor in Start; RefreshGuildInfo sets
    /// its icon.
    /// </summary>
    private GuildIconItem GuildIcon;

    public UILabel GuildName;

    public UILabel GuildId;

    public UILabel GuildMemberCount;

    public UISprite SprGuildLevel;
    
    public UILabel RankingTxt;

    public UILabel ScoreTxt;

    public UILabel WinsTxt;

    /// <summary>
    /// Receives the win percentage computed in RefreshGvGRecordInfo.
    /// </summary>
    public UILabel FailedTxt;

    private GuildData guildData;

    public GameObject CreateRoomButton;

    public GameObject QuestionButton;

    public GameObject RewardButton;

    public GameObject Rewardpanel;

    /// <summary>
    /// Last schedule reply; it is null until the reply arrives, and while it is null the
    /// create-room button does nothing.
    /// </summary>
    private MsgGVGInfo mGvGInfo;

    /// <summary>
    /// Accumulates Time.deltaTime until at least one second has built up.
    /// </summary>
    private float second;

    /// <summary>
    /// Whole seconds since the last team-list request; Update resends the request at 5 and resets
    /// this to 0.
    /// </summary>
    private float mCDTime;//倒计时

    /// <summary>
    /// Server Unix time in seconds from the info reply; 0 means no reply yet and keeps Update from
    /// ticking.
    /// </summary>
    public int mServerTime;

    /// <summary>
    /// Returns the component stored by Start, creating an object with new only while the field is
    /// still null.
    /// </summary>
    public static WinGVG Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WinGVG();
            }
            return _instance;
        }
    }

    public override void InitWindowOnAwake()
    {
        windowID = HudType.WinGVG;
        windowData.HudName = LanguageManager.GetText("WINGVG_HUD_NAME");
        windowData.TxbgName = "Txus/UITexs/modes_Guild";
        // Core data is set before base.InitWindowOnAwake runs, so the window type, show mode and
        // back target are in place for it.
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        preWindowID = HudType.WinMainMenu;
        windowData.windowType = UIWindowType.Normal;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.TextureBg;
    }

    /// <summary>
    /// 显示时需做的操作都加这里
    /// </summary>
    public override void ShowWindow()
    {
        base.ShowWindow();
        // UI models are turned off whenever this window is shown.
        UIModelManager.Instance.SetModelActive(false);
    }

    private void Start()
    {
        // Stored first, so Instance returns this component from here on.
        _instance = this;
        ItemTeam.SetActive(false);
        Rewardpanel.SetActive(false);
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, ChatType.Chat_ALL, false);
        //复制宗门图标到这个原件上
        Transform sprIcon = GTool.CreateCloneItem(IconArchor.transform, GuildIconPfb.transform);
        GuildIcon = sprIcon.GetComponent<GuildIconItem>();
        GuildIcon.gameObject.SetActive(true);
        RefreshGuildInfo();
        //监听刷新
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)3482).ToString(), OnReceiveGetGvGInfos);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)3490).ToString(), OnReceiveGvGRecord);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)3492).ToString(), OnReceiveGvGTeamList);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)3494).ToString(), OnReceiveGvGRewardList);

        //发协议请求宗门战绩
        new NetSendGVGInfo();
        new NetSendGVGRecord();
        new NetSendGVGTeamList();
        new NetSendGVGRewards();

        //加按钮监听
        UIEventListener.Get(CreateRoomButton).onClick = CreateRoomButtonOnClick;
        UIEventListener.Get(RewardButton).onClick = RewardButtonOnClick;
        UIEventListener.Get(QuestionButton).onClick = QuestionButtonOnClick;
    }

    private void Update()
    {
        // The clock only runs once the info reply has set mServerTime.
        if (mServerTime != 0)
        {
            if (second >= 1)
            {
                // Resetting to 0 rather than subtracting 1 drops any time past the full second.
                second = 0;
                mServerTime++;
                mCDTime++;
            }
            second += Time.deltaTime;
        }

        // Every 5 counted seconds the team list is requested again, and its reply rebuilds the
        // grid.
        if (mCDTime >= 5)
        {
            mCDTime = 0;
            new NetSendGVGTeamList();
        }
    }

    private void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)3482).ToString(),
            OnReceiveGetGvGInfos);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)3490).ToString(),
            OnReceiveGvGRecord);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)3492).ToString(),
            OnReceiveGvGTeamList);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)3494).ToString(),
            OnReceiveGvGRewardList);
    }

    private void OnReceiveGetGvGInfos(MsgBase arg1)
    {
        // Keeps the whole reply for the create-room checks and seeds the local clock from its
        // ServerTime.
        mGvGInfo = arg1 as MsgGVGInfo;
        mServerTime = mGvGInfo.ServerTime;
    }

    private void OnReceiveGvGRecord(MsgBase arg1)
    {
        var info = arg1 as MsgGVGRecord;
        RefreshGvGRecordInfo(info);
    }

    private void OnReceiveGvGTeamList(MsgBase arg1)
    {
        var info = arg1 as MsgGetGvGTeamList;
        //根据数据刷列表   

        ShowGvGTeamList(info.ListData);
    }

    private void OnReceiveGvGRewardList(MsgBase arg1)
    {
        var info = arg1 as MsgGvGRewardList;
        // Stored in a static field, so GvGRewardPanel can read it when the reward panel opens.
        GvGRewardPanel.mMsgGvGRewardList = info;
    }

    /// <summary>
    /// Reuses existing grid children in order and clones ItemTeam for entries beyond them, then has
    /// each row's GvGTeamItem draw one entry. index counts only reused children, so the trailing
    /// loop removes leftovers. With 5 children and 3 entries, children 3 and 4 are removed; with 2
    /// children and 4 entries, two clones are added and none removed. A null list removes every
    /// child.
    /// </summary>
    private void ShowGvGTeamList(List<MsgGetGvGTeamInfoData> mlist)
    {
        List<Transform> list = uiGrid.GetChildList();
        //先复用
        int index = 0;
        if (mlist != null)
        {
            foreach (var data in mlist)
            {
                GameObject clone = null;
                if (index < list.Count)
                {
                    clone = list[index].gameObject;
                    clone.SetActive(true);
                    index++;
                }
                else
                {
                    clone = NGUITools.AddChild(uiGrid.gameObject, ItemTeam);
                    clone.SetActive(true);
                }

                GvGTeamItem item = clone.GetComponent<GvGTeamItem>();
                item.UpdateUI(data);
            }
        }

        // 因为 上面我么是用的复用方式创建子对象，而不是直接重新创建，所以当上面使用完这些子对象之后
        // 可能还会存在一些没有用到的子对象，那么我们需要对这些废弃的对象进行隐藏操作
        for (; index < list.Count; index++)
        {
            list[index].gameObject.SetActive(false);
            DestroyObject(list[index].gameObject);
        }

        //在设置数据后重新定位
        uiGrid.Reposition();
    }

    //打开说明界面
    private void QuestionButtonOnClick(GameObject button)
    {
        UIManager.GetInstance().ShowWindow(HudType.WinGuildExplain);
    }

    //打开奖励界面
    private void RewardButtonOnClick(GameObject button)
    {
        Rewardpanel.SetActive(true);
        GameUtility.SetTargetMinPanel(Rewardpanel, 100);
    }

    //创建房间
    private void CreateRoomButtonOnClick(GameObject button)
    {
        // Outside normal VR mode the click only queues a tip and stops.
        if (VRManager._Mode != EVRMode.Normal)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_TIPS_8"));
            return;
        }

        if (mGvGInfo != null)
        {
            DateTime date = GTool.UnixToDateTime(mServerTime); //当前时间
            string curdate = date.ToString("yyyy-MM-dd");
            // Open and close times fall on the server time's calendar day. For example, open 20:00
            // and close 22:30 allow creation from 20:00 through 22:30, both ends included.
            DateTime openTime = DateTime.Parse(curdate).AddHours(mGvGInfo.OpenHour).AddMinutes(mGvGInfo.OpenMinute);
            DateTime closeTime = DateTime.Parse(curdate).AddHours(mGvGInfo.CloseHour).AddMinutes(mGvGInfo.CloseMinute);
            if (date >= openTime && date <= closeTime)
            {
                MsgTeamMemberData memberData = ProxyGuild.Instance.GetGuildMemberData(GameProData.Inst().player.me.playerID);
                // Only a member whose JobId is at least the schedule's Jurisdiction may create; a
                // player with no member data gets the same error tip.
                if (memberData != null && memberData.JobId >= mGvGInfo.Jurisdiction)
                {
                    //发协议创建GVG房间   
                    new NetSendGVGCreateTeam();
                }
                else
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_GVG_CREATETEAM_ERROR));
                }
            }
            else
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINGUILD_GVG_CREATETEAM_NOTIME));
            }
        }
    }

    private void RefreshGvGRecordInfo(MsgGVGRecord info)
    {
        RankingTxt.text = string.Empty + info.Ranking;
        ScoreTxt.text = string.Empty + info.Score;
        WinsTxt.text = string.Empty + info.Wins;
        // The guard keeps a record with no games at 0.0%. For example, 3 wins and 1 failed gives
        // 300 / 4 = 75, shown as 75.0%.
        float diviedResult = 0f;
        if (info.Wins + info.Failed != 0)
        {
            diviedResult = (info.Wins * 100f) / (info.Wins + info.Failed);
        }
        FailedTxt.text = diviedResult.ToString("F1") + "%";
    }

    private void RefreshGuildInfo()
    {
        // The guild snapshot is read once, from Start, and the GvG replies do not refresh it.
        guildData = ProxyGuild.Instance.MyGuildData;
        GuildIcon.Init(guildData.IconId);
        GuildName.text = guildData.Name.ToString();
        SprGuildLevel.spriteName = ProxyGuild.GetSprLevel(guildData.Level);
        SprGuildLevel.MakePixelPerfect();
        GuildId.text = guildData.GuildId.ToString();
        // The online count is wrapped in an NGUI colour tag before the total; 12 online of 30
        // gives [079fff]12[-]/30.
        string str = string.Format("[079fff]{0}[-]/{1}", ProxyGuild.Instance.GetGuildMemberOnlineCount(),
            guildData.CurrentCount);
        GuildMemberCount.text = str;
    }
}
