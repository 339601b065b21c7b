/*
 * Runs the friends window, which has five toggle tabs: friends, incoming applications, blacklist,
 * search and invite. The apply, blacklist and search tabs share one UIGrid, the friend tab uses a
 * looping scroll view, and each tab's Show method switches which buttons are visible. Start wires
 * the toggles, the sort popup, the button handlers and the network broadcast listeners, then
 * selects a starting tab. Row items call the public ShowInteractive methods, which only store an
 * id and a flag. Update later opens that pop-up menu at the last click point, closes menus on
 * mouse release and removes rows named through the static deleteFriendId/deleteFriendTabType pair.
 * The invite tab builds share-reward items once, refreshes them from activity broadcasts, and a
 * repeating timer keeps the invite-code input current.
 */
using System.Collections.Generic;
using CSUI.Core;

using UnityEngine;

/// <summary>
/// Unity window component registered as HudType.winFriend; nearly every public field is a scene
/// reference assigned in the inspector and used directly without null checks.
/// </summary>
public class WinFriend : CSUI.Core.UIBaseWindow
{
    #region UI components

    /// <summary>
    /// Shows the friend count through UpdataFriendNumTxt; hidden only on the invite tab.
    /// </summary>
    public UILabel friendnumTxt;
    /// <summary>
    /// Sort selector, visible (through its parent) only on the friend tab; its items are rebuilt in
    /// Start.
    /// </summary>
    public UIPopupList_ND mFriendPopupList;
    public UIToggle mTogglFriend;
    public UIToggle mToggleApply;
    public UIToggle mToggleBlacklist;
    public UIToggle mToggleSearch;
    public UIToggle mToggleInvite;
    /// <summary>
    /// Active only while the cached application dictionary is non-empty, as decided by
    /// UpdataApplyRedPoint.
    /// </summary>
    public GameObject mApplyRedPoint;
    /// <summary>
    /// Row templates are deactivated in Start so the originals never show; the blacklist, search
    /// and apply tabs clone blacklistItem, friendaddItem and friendapplyItem into uiGrid and
    /// activate the copies.
    /// </summary>
    public GameObject friendItem;
    public GameObject blacklistItem;
    public GameObject friendaddItem;
    public GameObject friendapplyItem;
    /// <summary>
    /// Shown only on the apply tab, where its click handler is bound each time that tab is built.
    /// </summary>
    public GameObject BtnOneKey;    //一键同意
    public GameObject BtnRefresh;   //刷新按钮
    public GameObject InputText;    //搜索输入框
    public GameObject BtnSearch;    //搜索按钮
    public GameObject BtnShare;     //分享按钮
    public GameObject BtnInputCode; //填写邀请码按钮
    public GameObject BtnHelp; //帮助按钮
    public GameObject InviteInputText;      //填写邀请码输入框


    /// <summary>
    /// Submits the invite code; RefreshInviteInfo hides it once the server reports a binding.
    /// </summary>
    public GameObject BtnOKByInvite;

    public GameObject NoticeTip;//分享提示框
    /// <summary>
    /// Cached from InviteInputText in Start and shared by BtnOnClick and RefreshInviteInfo.
    /// </summary>
    private UIInput _inviteInput;

    /// <summary>
    /// Shared by the apply, blacklist and search tabs; ClearUIGrid empties it on every tab switch,
    /// including switches to the friend and invite tabs.
    /// </summary>
    public UIGrid uiGrid;               //好友对象列表
    /// <summary>
    /// Carries the FriendList component that renders the friend tab; it is switched on instead of
    /// the grid container for that tab.
    /// </summary>
    public GameObject LoopScrellView;   //循环滚动好友容器
    public GameObject OtherScrellView;  //其他容器

    /// <summary>
    /// These four pop-up menus start hidden, are opened by Update from the ShowInteractive flags,
    /// and are all closed by any left mouse release.
    /// </summary>
    public GameObject interactiveFriend;       //好友交互界面     
    public GameObject interactiveApplyFriend;  //好友申请交互界面
    public GameObject interactiveForBlack;     //黑名单交互界面
    public GameObject interactiveService;      //推荐好友交互界面

    #region 好友列表按钮交互

    public GameObject SeeFriendInfoButton;      //查看对方信息按钮
    public GameObject SingleChatButton;         //私聊对方按钮
    public GameObject InviteButton;             //邀请对方一起战斗按钮
    public GameObject ChallengeButton;          //邀请对方对战按钮
    public GameObject DeleteFriendButton;       //删除对方按钮
    public GameObject SetBlackButton;           //是否拉黑按钮

    #endregion

    #region 好友申请交互

    public GameObject SeeApplyInfoButton;  //查看申请好友信息按钮
    public GameObject SingleChatApplyButton; //私聊对方按钮
    public GameObject SetBlackApplyButton; //是否拉黑按钮

    #endregion

    #region 黑名单交互

    public GameObject SeeBlackInfoButton;  //查看黑名单好友信息按钮
    public GameObject DeletedBlackButton;  //从黑名单删除按钮

    #endregion

    #region 推荐好友交互

    public GameObject SeeServiceInfoButton;//查看推荐好友信息按钮
    public GameObject SingleChatServiceButton;//私聊对方按钮

    #endregion

    /// <summary>
    /// Both are passed to ConfigHoverChat in Start to set up single-chat hover messages inside this
    /// window.
    /// </summary>
    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;

    /// <summary>
    /// Closed in Start and opened by BtnShare with the player's invite code and ShareCallback.
    /// </summary>
    public TiTleManager TitleWindowPrefab;//分享窗口预设
    public TipWindowManager tipWindowManager;

    #endregion

    #region custom components

    /// <summary>
    /// Each Show method writes its value into currEFriendTabType, and Update compares that with
    /// deleteFriendTabType before removing a row.
    /// </summary>
    public enum EFriendTabType
    {
        Friend = 0,         //好友列表
        Apply = 1,          //好友申请列表
        Blacklist = 2,      //黑名单
        Search = 3,         //搜索
        Invite = 4,         //邀请
    }
    /// <summary>
    /// Static so code outside this window can request a row removal; a value above 0 means a
    /// removal is pending, and Update resets it to 0 once the tab matches.
    /// </summary>
    public static int deleteFriendId;
    public static EFriendTabType deleteFriendTabType;
    /// <summary>
    /// Static, so the chosen sort outlives this window instance; only OnChangePopupList changes it
    /// here.
    /// </summary>
    public static EFriendSort currEFriendSort = EFriendSort.OnLine;
    public static EFriendTabType currEFriendTabType = EFriendTabType.Friend;
    /// <summary>
    /// All shares value 0 with OnLine, so it is not a separate sort order.
    /// </summary>
    public enum EFriendSort
    {
        OnLine = 0,         //在线
        Level = 1, 	    //等级
        Rank = 2, 	        //rank
        Pvp = 3, 	        //pvp
        Pve = 4, 	        //pve
        Challenge = 5, 	    //挑战
        All = OnLine,
    }

    /// <summary>
    /// Friend id to row object for the current grid tab; rows are added with Add, so two entries
    /// with the same friendId in one tab would throw, and ClearUIGrid empties the map before each
    /// rebuild.
    /// </summary>
    private Dictionary<int, GameObject> friendGameObjectList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Shared by the friend, apply and recommend menus, so their handlers act on whichever row
    /// opened a menu last; the blacklist menu keeps its own id below.
    /// </summary>
    int interactiveFriendId;        //点击的好友的id
    int interactiveForBlackFriendId;//拉黑的好友的ID


    #endregion

    /// <summary>
    /// Start stores the live scene component here; before that the getter builds an instance with
    /// new.
    /// </summary>
    private static WinFriend _instance = null;
    public static WinFriend Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WinFriend();
            }
            return _instance;
        }
    }

    #region 好友分享奖励分享
    public FriendShareItem friendShareItem;//分享奖励对象预设
    public UIGrid shareListGrid;//分享列表容器

    /// <summary>
    /// Filled once by InitShareDataList; a non-empty list means the share items already exist, and
    /// RefreshShareDataList searches it by reward id.
    /// </summary>
    private List<FriendShareItem> _shareDataList = new List<FriendShareItem>();

    /// <summary>
    /// Stores the id of the window that opened this one; a non-null content must be a
    /// WindowContextPreRecord, since the as-cast yields null for any other type and reading winID
    /// from that throws.
    /// </summary>
    public override void SetBaseWindowContextData(BaseWindowContextData content)
    {
        if (content != null)
        {
            preWindowID = (content as WindowContextPreRecord).winID;
        }
    }


    #endregion
    /// <summary>
    /// The window id and localized HUD name are set before the base Awake setup runs, and the core
    /// data follows it.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.winFriend;
        windowData.HudName = LanguageManager.GetText("WINFRIEND_HUD_NAME");
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }
    /// <summary>
    /// HideOther display mode with the Normal window type.
    /// </summary>
    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
        //警告：此数据的初始化必须在 InitWindowOnAwake 之后才能正确调用
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.windowType = UIWindowType.Normal;
    }

    /// <summary>
    /// Hides the UI model once the base class has shown the window.
    /// </summary>
    public override void ShowWindow()
    {
        base.ShowWindow();
        UIModelManager.Instance.SetModelActive(false);
    }

    private void Start()
    {
        _instance = this;

        // Containers, templates and menus all start hidden; the tab chosen at the end of Start
        // reactivates whichever container its Show method needs.
        LoopScrellView.SetActive(false);
        OtherScrellView.SetActive(false);
        friendItem.SetActive(false);
        blacklistItem.SetActive(false);
        friendaddItem.SetActive(false);
        friendapplyItem.SetActive(false);

        interactiveFriend.SetActive(false);
        interactiveApplyFriend.SetActive(false);
        interactiveForBlack.SetActive(false);
        interactiveService.SetActive(false);

        // A toggle's onChange fires on both selection and deselection; each Show method returns at
        // once when its toggle is off, so only the newly selected tab is rebuilt.
        mTogglFriend.onChange.Add(new EventDelegate(OnTogglFriend));
        mToggleApply.onChange.Add(new EventDelegate(OnToggleApply));
        mToggleBlacklist.onChange.Add(new EventDelegate(OnToggleBlacklist));
        mToggleSearch.onChange.Add(new EventDelegate(OnToggleSearch));
        mToggleInvite.onChange.Add(new EventDelegate(OnToggleInvate));

        // 检查是否可以开放邀请界面

        if (GameProData.Inst().player.me.ISopenShare == 1)
        {
            // The invite tab is offered only when the player's share flag equals 1; any other
            // value hides the toggle.
            mToggleInvite.gameObject.SetActive(true);
        }
        else
        {
            mToggleInvite.gameObject.SetActive(false);
        }

        // A sort choice runs OnChangePopupList, which records the sort and rebuilds the friend
        // tab.
        EventDelegate.Add(mFriendPopupList.onChange, OnChangePopupList);


        InitButtonOnClick();

        // Listeners are keyed by the decimal string of the message flag; OnDestroy releases them
        // with the same keys.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MSGFLAG.MSG_SEARCH_FRIEND_REQ).ToString(), OnReceiveNetSearchFriend);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MSGFLAG.MSG_FOLLOW_FRIEND_REQ).ToString(), OnReceiveNetFollowFriend);

        // Asks the server for the add list only while the cached one is empty, so reopening the
        // window reuses earlier results.
        if (GameProData.Inst().mFriendManager.mFriendAddList.Count == 0)
        {
            //发消息刷新申请列表
            new NetSendRefreshFriend();
        }


        // OnChangePopupList maps the selected text back to a sort through these same localized
        // strings, so item text and that lookup must stay in step.
        mFriendPopupList.items.Clear();
        mFriendPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_0));
        mFriendPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_1));
        mFriendPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_2));
        mFriendPopupList.items.Add(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_3));
        mFriendPopupList.value = LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_0);


        UpdataApplyRedPoint();
        UpdataFriendNumTxt();

        // Hover chat is set up for single chat and parented under ChatParent.
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_Single, false);

        //关闭分享窗口
        TitleWindowPrefab.ClosePanel();
        //添加监听
        UIEventListener.Get(BtnShare).onClick = BtnOnClick;			//点击分享
        // All four buttons share BtnOnClick, which dispatches on the GameObject name, so renaming
        // these objects in the scene breaks that dispatch.
        UIEventListener.Get(BtnInputCode).onClick = BtnOnClick;		//输入邀请码
        UIEventListener.Get(BtnHelp).onClick = BtnOnClick;			//帮助提示
        UIEventListener.Get(BtnOKByInvite).onClick = BtnOnClick;	//确定按钮

        // Cached before InvokeRepeating starts RefreshInviteInfo after 0.5 s and then every 1 s;
        // the method is called by name, so renaming it would silently stop the updates.
        _inviteInput = InviteInputText.GetComponent<UIInput>();

        // 0.5秒后开始，每隔1秒更新一次
        InvokeRepeating("RefreshInviteInfo", 0.5f, 1);

        // 从BtnInvitCode按钮打开的
        if (GameStaticData.QuickOpenInvitePanel)
        {
            // A one-shot request to open on the invite tab; clearing it makes the next open start
            // on the friend tab again.
            GameStaticData.QuickOpenInvitePanel = false;
            // Setting the toggle value, if it changes it, fires onChange, which runs the matching
            // Show method and builds the first tab.
            mToggleInvite.value = true;
        }
        else
        {
            mTogglFriend.value = true;
        }
    }

    /// <summary>
    /// Example: with 3 pending applications the red point shows; with 0 it hides.
    /// </summary>
    private void UpdataApplyRedPoint()
    {
        int count = GameProData.Inst().mFriendManager.mFriendApplyList.Count;
        if (count > 0)
        {
            mApplyRedPoint.SetActive(true);
        }
        else
        {
            mApplyRedPoint.SetActive(false);
        }
    }

    /// <summary>
    /// A search reply rebuilds the search tab from the cache; ShowFriendSearchList does nothing
    /// unless that tab is selected.
    /// </summary>
    protected void OnReceiveNetSearchFriend(MsgBase arg1)
    {
        ShowFriendSearchList();
    }

    /// <summary>
    /// A follow reply is applied only while the friend tab is current and selected; FriendList then
    /// changes that single friend's follow state in place.
    /// </summary>
    protected void OnReceiveNetFollowFriend(MsgBase arg1)
    {
        MsgFollowFriend msg = arg1 as MsgFollowFriend;
        if (currEFriendTabType == EFriendTabType.Friend && mTogglFriend.value)
        {
            FriendList script = LoopScrellView.GetComponent<FriendList>();
            if (script != null)
            {
                script.ChangeFollowState(msg.friendId, msg.isFollow);
            }
        }
    }


    #region  好友列表交互

    /// <summary>
    /// 初始化所有按钮的监听
    /// </summary>
    private void InitButtonOnClick()
    {
        // The apply and recommend menus reuse the friend-menu handlers, which works because all
        // three menus share interactiveFriendId.
        UIEventListener.Get(SeeFriendInfoButton).onClick = SeeFriendInfoButtonOnClick;
        UIEventListener.Get(SingleChatButton).onClick = SingleChatButtonOnClick;
        UIEventListener.Get(InviteButton).onClick = InviteButtonOnClick;
        UIEventListener.Get(ChallengeButton).onClick = ChallengeButtonOnClick;
        UIEventListener.Get(DeleteFriendButton).onClick = DeleteFriendButtonOnClick;
        UIEventListener.Get(SetBlackButton).onClick = SetBlackButtonOnClick;

        UIEventListener.Get(SeeApplyInfoButton).onClick = SeeFriendInfoButtonOnClick;
        UIEventListener.Get(SingleChatApplyButton).onClick = SingleChatButtonOnClick;
        UIEventListener.Get(SetBlackApplyButton).onClick = SetBlackButtonOnClick;


        UIEventListener.Get(SeeBlackInfoButton).onClick = SeeBlackInfoButtonOnClick;
        UIEventListener.Get(DeletedBlackButton).onClick = DeletedBlackButtonOnClick;

        UIEventListener.Get(SeeServiceInfoButton).onClick = SeeFriendInfoButtonOnClick;
        UIEventListener.Get(SingleChatServiceButton).onClick = SingleChatButtonOnClick;

        // The watch button is found by the child path root/FightWatch inside the friend menu, so
        // that path must match the prefab hierarchy.
        UIButton btn = GTool.GetComponentInChildByPath<UIButton>(interactiveFriend, "root/FightWatch");
        btn.onClick.Add(new EventDelegate(OnBtn_WatchFight));
    }


    /// <summary>
    /// Sends a find-player request for the friend whose menu is open.
    /// </summary>
    private void OnBtn_WatchFight()
    {
        new NetSendJudgeFindPlayer(interactiveFriendId);
    }


    /// <summary>
    /// Releases both network listeners by key and stops the repeating RefreshInviteInfo; the share
    /// listeners are released separately in OnDisable.
    /// </summary>
    private void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)MSGFLAG.MSG_SEARCH_FRIEND_REQ).ToString());
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)MSGFLAG.MSG_FOLLOW_FRIEND_REQ).ToString());

        CancelInvoke();
    }

    /// <summary>
    /// 查看好友详情
    /// </summary>
    /// <param name="button"></param>
    private void SeeFriendInfoButtonOnClick(GameObject button)
    {
        // The info window opens first, then the data request for that player is sent.
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
        new NetSendGetOtherPlayerDataForRankList(interactiveFriendId);
    }

    /// <summary>
    ///  私聊
    /// </summary>
    /// <param name="button"></param>
    private void SingleChatButtonOnClick(GameObject button)
    {
        // For a non-friend, the matching application or add-list entry is copied into a FriendData
        // and handed to AddStrange before the chat opens; an id found in both dictionaries is
        // handed over twice.
        if (GameProData.Inst().mFriendManager.CheckIsInFriendList(interactiveFriendId) == false)
        {
            Dictionary<int, FriendApplyData> friendApplyList = GameProData.Inst().mFriendManager.mFriendApplyList;
            if (friendApplyList.ContainsKey(interactiveFriendId))
            {
                FriendData friendData = new FriendData();
                friendData.friendId = friendApplyList[interactiveFriendId].friendId;
                friendData.name = friendApplyList[interactiveFriendId].name;
                friendData.vipLevel = friendApplyList[interactiveFriendId].vipLevel;
                friendData.level = friendApplyList[interactiveFriendId].level;
                friendData.icon = friendApplyList[interactiveFriendId].icon;
                GameProData.Inst().mFriendManager.AddStrange(friendData);
            }

            Dictionary<int, FriendAddData> friendAddList = GameProData.Inst().mFriendManager.mFriendAddList;
            if (friendAddList.ContainsKey(interactiveFriendId))
            {
                FriendData friendData = new FriendData();
                friendData.friendId = friendAddList[interactiveFriendId].friendId;
                friendData.name = friendAddList[interactiveFriendId].name;
                // FriendAddData spells this field viplevel, while FriendApplyData uses vipLevel.
                friendData.vipLevel = friendAddList[interactiveFriendId].viplevel;
                friendData.level = friendAddList[interactiveFriendId].level;
                friendData.icon = friendAddList[interactiveFriendId].icon;
                GameProData.Inst().mFriendManager.AddStrange(friendData);
            }
        }


        GameRunningData.Instance.OpenChatWin(NewChat.part.ChatType.Chat_Single, interactiveFriendId);
    }

    /// <summary>
    /// 邀请对方合作战斗
    /// </summary>
    /// <param name="button"></param>
    private void InviteButtonOnClick(GameObject button)
    {
        // Only ids in the friend list can be invited; an offline friend gets a notice, and an
        // online one sets the mode key to Ath before any room is made.
        if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(interactiveFriendId))
        {
            FriendData fd = GameProData.Inst().mFriendManager.mFriendList[interactiveFriendId];
            if (fd.isOnline == (int)FriendOnlieStatus.offline)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_01));
            }
            else //在线
            {
                //创建对应模式房间
                CreateAndFastJoinManager.GameMode = "Ath";
                Modes mode = XmlsManager.Inst.modes.GetDataInModeList(CreateAndFastJoinManager.GameMode);
                if (mode == null)
                {
                    return;
                }

                //检查出战武器是否可用，没有可用武器不能参战
                Dictionary<int, int[]> dic = GameProData.Inst().equipList.CheckWeaponCanEnterFight(mode.weapons, false);
                // A null result means no equipped weapon qualifies for this mode, so the invite is
                // not sent.
                if (dic == null)
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_02));
                    return;
                }
                else
                {
                    // A room is requested first, then weapons are fitted to the mode and the
                    // invite is sent; OnCreateMap may send nothing, but the invite is still sent.
                    OnCreateMap();
                    // 适配武器和评分
                    GameProData.Inst().equipList.BattleSelectWeaponByMode(mode.weapons);
                    new NetSendInviteFriend(interactiveFriendId);
                }
            }
        }
    }

    /// <summary>
    /// 邀请对方对战
    /// </summary>
    /// <param name="button"></param>
    private void ChallengeButtonOnClick(GameObject button)
    {
        // Same flow as the co-op invite but with the Sath mode key and no weapon pre-check;
        // mode.modeMap must hold at least one entry, since entry 0 becomes the current map id.
        if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(interactiveFriendId))
        {
            FriendData fd = GameProData.Inst().mFriendManager.mFriendList[interactiveFriendId];
            if (fd.isOnline == (int)FriendOnlieStatus.offline) //离线
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_03));
            }
            else  //在线
            {
                CreateAndFastJoinManager.GameMode = "Sath";
                Modes mode = XmlsManager.Inst.modes.GetDataInModeList(CreateAndFastJoinManager.GameMode);
                if (mode == null)
                {
                    return;
                }

                CreateAndFastJoinManager.CurMapId = mode.modeMap[0].ToString();

                OnCreateMap();
                new NetSendInviteFriend(interactiveFriendId);
            }
        }
    }

    /// <summary>
    /// Reads the static GameMode and CurMapId set by the caller; it does nothing when room sending
    /// is disabled or no map id has been set.
    /// </summary>
    private void OnCreateMap()
    {
        if (!GameProData.Inst().isSendServerByRoom)
        {
            return;
        }
        if (CreateAndFastJoinManager.CurMapId != string.Empty)
        {
            string temp = string.Empty;
            temp = CreateAndFastJoinManager.GameMode;
            Modes mode = XmlsManager.Inst.modes.getDataByModeStr(temp);
            // The mode's single weapons value is wrapped in an array for CheckCondition; a
            // non-null result means the requirement is met, and otherwise a notice is shown
            // instead.
            int[] vFightWeapon = { mode.weapons };
            if (GameProData.Inst().equipList.CheckCondition(vFightWeapon, false) != null)
            {
                // The starting 10 is always overwritten; for example, a mode with maxpeople 4 asks
                // for a room of 8.
                int curGameMaxPeopoleNum = 10;
                curGameMaxPeopoleNum = mode.maxpeople * 2;
                XmlMap map = XmlsManager.Inst.xmlMap.getDataById(CreateAndFastJoinManager.CurMapId);

                Dictionary<int, int[]> fightingWeaponList = GameProData.Inst().equipList.CheckWeaponCanEnterFight();
                // The drone fight count is derived from every weapon currently able to fight, not
                // only this mode's weapon.
                int currentMaxUavFightNum = UavTool.GetCurrentMaxUavFight(fightingWeaponList);

                // If the map id has no map data, the room is requested with map id 0.
                if (map != null)
                {
                    new NetSendCreateRoom(map.id, mode.id, curGameMaxPeopoleNum, string.Empty, currentMaxUavFightNum);
                }
                else
                {
                    new NetSendCreateRoom(0, mode.id, curGameMaxPeopoleNum, string.Empty, currentMaxUavFightNum);
                }
            }
            else
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_04));
            }
        }
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="button"></param>
    private void DeleteFriendButtonOnClick(GameObject button)
    {
        // The name is read with the indexer, so interactiveFriendId must be in mFriendList or this
        // throws.
        string name = GameProData.Inst().mFriendManager.mFriendList[interactiveFriendId].name;
        new NetSendDeleteFriend(interactiveFriendId, name);
    }

    /// <summary>
    /// 拉黑
    /// </summary>
    /// <param name="button"></param>
    private void SetBlackButtonOnClick(GameObject button)
    {
        // The application list's name overrides the friend list's name; an id in neither is sent
        // with an empty name.
        string frindname = string.Empty;
        if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(interactiveFriendId))
        {
            frindname = GameProData.Inst().mFriendManager.mFriendList[interactiveFriendId].name;
        }
        if (GameProData.Inst().mFriendManager.mFriendApplyList.ContainsKey(interactiveFriendId))
        {
            frindname = GameProData.Inst().mFriendManager.mFriendApplyList[interactiveFriendId].name;
        }
        new NetSendAddOtherToBlack(interactiveFriendId, frindname);
    }

    #endregion


    #region 拉黑列表交互

    /// <summary>
    /// 查看拉黑列表的玩家的信息
    /// </summary>
    /// <param name="button"></param>
    private void SeeBlackInfoButtonOnClick(GameObject button)
    {
        // Uses the blacklist menu's own id, not interactiveFriendId.
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);
        new NetSendGetOtherPlayerDataForRankList(interactiveForBlackFriendId);
    }

    //把拉黑的角色从黑名单中删除
    private void DeletedBlackButtonOnClick(GameObject button)
    {
        // Only sends the request; the row is removed later through deleteFriendId when the change
        // is applied.
        new NetSendDeleteOtherFromBlack(interactiveForBlackFriendId);
    }
    #endregion

    #region tab页按钮相应
    /// <summary>
    /// tab页排序按钮的响应
    /// </summary>
    private void OnChangePopupList()
    {
        // Matches with Contains in this order and takes the first hit; if nothing matches, the
        // sort is unchanged but the friend tab is still rebuilt.
        if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_0)))
        {
            currEFriendSort = EFriendSort.OnLine;
        }
        else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_1)))
        {
            currEFriendSort = EFriendSort.Level;
        }
        else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_2)))
        {
            currEFriendSort = EFriendSort.Rank;
        }
        else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_3)))
        {
            currEFriendSort = EFriendSort.Pvp;
        }
        else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_4)))
        {
            currEFriendSort = EFriendSort.Pve;
        }
        else if (UIPopupList.current.value.Contains(LanguageManager.GetText(LanguageKey.WINFRIEND_POPUPLIST_5)))
        {
            currEFriendSort = EFriendSort.Challenge;
        }
        ShowFriendList();
    }

    /// <summary>
    /// Each toggle handler forwards to its Show method, which returns early when that toggle is
    /// being switched off.
    /// </summary>
    private void OnTogglFriend()
    {
        ShowFriendList();
    }

    private void OnToggleApply()
    {
        ShowFriendApplyList();
    }

    private void OnToggleBlacklist()
    {
        ShowBlacklistList();
    }

    private void OnToggleSearch()
    {
        ShowFriendSearchList();
    }

    private void OnToggleInvate()
    {
        ShowFriendInvite();
    }

    #endregion

    #region 交互信息界面


    /// <summary>
    /// These flags defer opening to Update; since Update closes menus on mouse release before it
    /// reads the flags, a menu requested in the release frame opens after the close step and stays
    /// visible.
    /// </summary>
    bool isShowInteractiveFriend;
    /// <summary>
    /// 显示互动好友信息界面 
    /// </summary>
    /// <param name="friendid"></param>
    public void ShowInteractiveFriend(int friendid)
    {
        // If the menu is already open, only the id changes and the menu stays where it is.
        interactiveFriendId = friendid;
        if (interactiveFriend.activeSelf == false)
        {
            isShowInteractiveFriend = true;
        }
    }
    bool isShowInteractiveService;
    /// <summary>
    /// 显示推荐好友交互界面
    /// </summary>
    /// <param name="friendid"></param>
    public void ShowInteractiveService(int friendid)
    {
        interactiveFriendId = friendid;
        if (interactiveService.activeSelf == false)
        {
            isShowInteractiveService = true;
        }
    }

    /// <summary>
    /// 显示好友申请交互界面
    /// </summary>
    /// <param name="friendid"></param>
    bool isShowInteractiveApplyFriend;
    public void ShowInteractiveApplyFriend(int friendid)
    {
        interactiveFriendId = friendid;
        if (interactiveApplyFriend.activeSelf == false)
        {
            isShowInteractiveApplyFriend = true;
        }
    }

    /// <summary>
    /// 显示黑名单交互界面
    /// </summary>
    /// <param name="friendid"></param>
    bool isShowInteractiveForBlack;
    /// <summary>
    /// Keeps a separate id so blacklist actions cannot hit the friend-menu target.
    /// </summary>
    public void ShowInteractiveForBlack(int friendid)
    {
        interactiveForBlackFriendId = friendid;
        if (interactiveForBlack.activeSelf == false)
        {
            isShowInteractiveForBlack = true;
        }
    }
    Vector3 mousePos = Vector3.zero;
    Vector3 worldPos = Vector3.zero;
    /// <summary>
    /// Order matters: release closes menus, press records the position, flagged menus open there,
    /// then pending deletions, the count label, the empty-application rebuild and the reward popup
    /// are handled.
    /// </summary>
    void Update()
    {
        bool isMouseButtonUp = Input.GetMouseButtonUp(0);
        if (isMouseButtonUp)
        {
            if (interactiveFriend.activeSelf)
            {
                interactiveFriend.SetActive(false);
            }
            if (interactiveService.activeSelf)
            {
                interactiveService.SetActive(false);
            }
            if (interactiveApplyFriend.activeSelf)
            {
                interactiveApplyFriend.SetActive(false);
            }
            if (interactiveForBlack.activeSelf)
            {
                interactiveForBlack.SetActive(false);
            }
        }

        bool isMouseButtonDown = Input.GetMouseButtonDown(0);
        if (isMouseButtonDown)
        {
            // The press position is kept in the upper half of the screen; with a height of 1080, a
            // click at y 200 is raised to 540 and a click at 800 is left alone (odd heights round
            // down, so 1081 gives 540).
            mousePos = Input.mousePosition;
            float tHalf = Screen.height / 2;
            if (mousePos.y < tHalf)
            {
                mousePos = new Vector3(mousePos.x, tHalf, mousePos.z);
            }
            // The clamped screen point is converted with the NGUI event camera into the world
            // position used for the menus.
            worldPos = UICamera.currentCamera.ScreenToWorldPoint(mousePos);
        }


        if (isShowInteractiveFriend)
        {
            isShowInteractiveFriend = false;
            interactiveFriend.SetActive(true);
            interactiveFriend.transform.position = worldPos;
        }

        if (isShowInteractiveService)
        {
            isShowInteractiveService = false;
            interactiveService.SetActive(true);
            interactiveService.transform.position = worldPos;
        }

        if (isShowInteractiveApplyFriend)
        {
            isShowInteractiveApplyFriend = false;
            interactiveApplyFriend.SetActive(true);
            interactiveApplyFriend.transform.position = worldPos;
        }

        if (isShowInteractiveForBlack)
        {
            isShowInteractiveForBlack = false;
            interactiveForBlack.SetActive(true);
            interactiveForBlack.transform.position = worldPos;
        }

        // A deletion is applied only while the current tab is the one it was recorded for; until
        // then the id stays pending, and once applied it is reset even if no row had that id.
        if (deleteFriendId > 0 && currEFriendTabType == deleteFriendTabType)
        {
            if (friendGameObjectList.ContainsKey(deleteFriendId))
            {
                Destroy(friendGameObjectList[deleteFriendId]);
                uiGrid.repositionNow = true;
                uiGrid.Reposition();
                UpdataApplyRedPoint();
            }
            deleteFriendId = 0;
            //更新好友的numGird位置
            if (mTogglFriend.value)
            {
                // The friend tab is redrawn by FriendList rather than by the grid, so it is reset
                // to reflect the removal.
                FriendList script = LoopScrellView.GetComponent<FriendList>();
                if (script != null)
                {
                    script.ResetListView();
                }
            }
        }

        // Example: if the label shows 12 and the cache now holds 11, the label is rebuilt and
        // friendCount becomes 11.
        if (friendCount != GameProData.Inst().mFriendManager.mFriendList.Count)
        {
            UpdataFriendNumTxt();
        }

        //如果当前的好友为添加，并且申请数量为0并且好友申请列表还有好友，就显示申请列表
        if (uiGrid != null && deleteFriendTabType == EFriendTabType.Apply
            && GameProData.Inst().mFriendManager.mFriendApplyList.Count == 0
            && uiGrid.GetChildList().Count != 0)
        {
            // Once the application dictionary is empty, the rebuild on the selected apply tab
            // empties the grid, so this condition no longer holds on the next frame.
            ShowFriendApplyList();
        }

        //领取奖励提示面板
        if (isShareSuccessful)
        {
            // GetItemResult only sets the flag from a broadcast; the reward popup is shown here
            // during Update.
            isShareSuccessful = false;
            ShowGetItemResult();
        }

    }

    #region 好友排序

    /// <summary>
    /// The count last written to the label, compared each frame in Update.
    /// </summary>
    int friendCount;    //当前好友数量

    /// <summary>
    /// 更新好友个数
    /// </summary>
    private void UpdataFriendNumTxt()
    {
        Dictionary<int, FriendData> mFriendList = GameProData.Inst().mFriendManager.mFriendList;

        // The format receives the current count and a fixed 100, for example 37 and 100.
        friendnumTxt.text = string.Format(LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_05),
            mFriendList.Count, 100);

        friendCount = mFriendList.Count;
    }


    /// <summary>
    /// 清空当前的UIGrid中的所有物体
    /// </summary>
    void ClearUIGrid()
    {
        // Children are detached first so the grid's child list drops them at once, since Unity
        // destroys objects only at the end of the frame; deactivating them hides them immediately.
        friendGameObjectList.Clear();
        List<Transform> vChildList = uiGrid.GetChildList();
        uiGrid.transform.DetachChildren();
        for (int i = 0; i < vChildList.Count; i++)
        {
            //立即销毁
            vChildList[i].gameObject.SetActive(false);
            DestroyObject(vChildList[i].gameObject);
        }
    }
    #endregion

    /// <summary>
    /// Clears the friend red-point flag, hides the controls used by other tabs, and hands the list
    /// to FriendList.
    /// </summary>
    private void ShowFriendList() //按照排序规则显示好友列表
    {

        if (mTogglFriend.value == false)
        {
            return;
        }

        GameProData.Inst().mFriendManager.isShowFriendRedPoint = false;
        MsgFriendRedPoint messageRedPoint = new MsgFriendRedPoint();

        currEFriendTabType = EFriendTabType.Friend;
        mFriendPopupList.transform.parent.gameObject.SetActive(true);
        BtnOneKey.SetActive(false);
        InputText.SetActive(false);
        BtnSearch.SetActive(false);
        BtnRefresh.SetActive(false);
        friendnumTxt.gameObject.SetActive(true);

        BtnShare.SetActive(false);
        BtnInputCode.SetActive(false);
        BtnHelp.SetActive(false);
        InviteInputText.SetActive(false);
        shareListGrid.gameObject.SetActive(false);


        // The grid is cleared even though this tab doesn't use it, so rows from the last tab don't
        // linger and the id map stays empty.
        ClearUIGrid();
        LoopScrellView.SetActive(true);
        OtherScrellView.SetActive(false);

        FriendList script = LoopScrellView.GetComponent<FriendList>();
        if (script != null)
        {
            script.ResetListView();
        }

    }

    private void ShowFriendApplyList() //显示好友申请列表
    {
        if (mToggleApply.value == false)
        {
            return;
        }

        LoopScrellView.SetActive(false);
        OtherScrellView.SetActive(true);
        mFriendPopupList.transform.parent.gameObject.SetActive(false);
        BtnOneKey.SetActive(true);
        InputText.SetActive(false);
        BtnSearch.SetActive(false);
        BtnRefresh.SetActive(false);
        friendnumTxt.gameObject.SetActive(true);

        BtnShare.SetActive(false);
        BtnInputCode.SetActive(false);
        BtnHelp.SetActive(false);
        InviteInputText.SetActive(false);
        shareListGrid.gameObject.SetActive(false);

        currEFriendTabType = EFriendTabType.Apply;
        // Assigning onClick replaces any earlier handler, so rebuilding the tab never stacks
        // handlers.
        UIEventListener.Get(BtnOneKey).onClick = FriendOneKeyButtonOnClick;
        ClearUIGrid();
        //实例化相应的UIGrid
        Dictionary<int, FriendApplyData> friendApplyList = GameProData.Inst().mFriendManager.mFriendApplyList;
        foreach (FriendApplyData fd in friendApplyList.Values)
        {
            GameObject tempobject = NGUITools.AddChild(uiGrid.gameObject, friendapplyItem);
            tempobject.SetActive(true);
            //给每个body附加脚本
            FriendApplyItem script = tempobject.GetComponent<FriendApplyItem>();
            script.InitItem(fd);
            // Keyed by friend id so Update can destroy a single row when deleteFriendId names it.
            friendGameObjectList.Add(fd.friendId, tempobject);
        }
        uiGrid.Reposition();
    }

    //同时同意好友列表
    bool isSendAgreeApplyAddAll;
    /// <summary>
    /// Each application is sent at most once, because its isSendAgreeApp flag is set before
    /// sending; entries already marked are skipped on later presses.
    /// </summary>
    private void FriendOneKeyButtonOnClick(GameObject button)
    {
        if (isSendAgreeApplyAddAll == false)
        {
            isSendAgreeApplyAddAll = true;
            Dictionary<int, FriendApplyData> map = GameProData.Inst().mFriendManager.mFriendApplyList;
            foreach (FriendApplyData fd in map.Values)
            {
                if (fd.isSendAgreeApp == false)
                {
                    fd.isSendAgreeApp = true;
                    new NetSendAgreeApplyAdd(fd.friendId);
                }
            }
            isSendAgreeApplyAddAll = false;
        }
    }


    /// <summary>
    /// 显示黑名单列表
    /// </summary>
    private void ShowBlacklistList()
    {
        if (mToggleBlacklist.value == false)
        {
            return;
        }
        LoopScrellView.SetActive(false);
        OtherScrellView.SetActive(true);
        mFriendPopupList.transform.parent.gameObject.SetActive(false);
        BtnOneKey.SetActive(false);
        InputText.SetActive(false);
        BtnSearch.SetActive(false);
        BtnRefresh.SetActive(false);
        friendnumTxt.gameObject.SetActive(true);

        BtnShare.SetActive(false);
        BtnInputCode.SetActive(false);
        BtnHelp.SetActive(false);
        InviteInputText.SetActive(false);
        shareListGrid.gameObject.SetActive(false);

        currEFriendTabType = EFriendTabType.Blacklist;
        ClearUIGrid();
        Dictionary<int, FriendBlackData> blackList = GameProData.Inst().mFriendManager.mBlackList;
        foreach (FriendBlackData fd in blackList.Values)
        {
            GameObject tempobject = NGUITools.AddChild(uiGrid.gameObject, blacklistItem);
            tempobject.SetActive(true);
            //给每个body附加脚本
            BlacklistItem script = tempobject.GetComponent<BlacklistItem>();
            script.InitItem(fd);
            // Blacklist rows are keyed the same way, so removals from the blacklist also run
            // through deleteFriendId.
            friendGameObjectList.Add(fd.friendId, tempobject);
        }
        uiGrid.Reposition();
    }


    /// <summary>
    /// 显示搜索好友
    /// </summary>
    private void ShowFriendSearchList()
    {
        if (mToggleSearch.value == false)
        {
            return;
        }
        LoopScrellView.SetActive(false);
        OtherScrellView.SetActive(true);
        currEFriendTabType = EFriendTabType.Search;
        mFriendPopupList.transform.parent.gameObject.SetActive(false);
        BtnOneKey.SetActive(false);
        InputText.SetActive(true);
        BtnSearch.SetActive(true);
        BtnRefresh.SetActive(true);
        friendnumTxt.gameObject.SetActive(true);
        BtnShare.SetActive(false);
        BtnInputCode.SetActive(false);
        BtnHelp.SetActive(false);
        InviteInputText.SetActive(false);
        shareListGrid.gameObject.SetActive(false);
        UIInput input = InputText.GetComponent<UIInput>();
        // Each visit resets the query to empty and shows the localized placeholder.
        input.defaultText = LanguageManager.GetText(LanguageKey.WINFRIEND_TEXT_06);
        input.value = string.Empty;
        UIEventListener.Get(BtnSearch).onClick = FriendSearchButtonOnClick;
        UIEventListener.Get(BtnRefresh).onClick = FriendRefreshButtonOnClick;
        ClearUIGrid();
        //实例化相应的UIGrid
        Dictionary<int, FriendAddData> addFriendList = GameProData.Inst().mFriendManager.mFriendAddList;
        foreach (FriendAddData afd in addFriendList.Values)
        {
            GameObject tempobject = NGUITools.AddChild(uiGrid.gameObject, friendaddItem);
            tempobject.SetActive(true);
            //给每个body附加脚本
            FriendaddItem script = tempobject.GetComponent<FriendaddItem>();
            script.InitItem(afd);
            // Rows come only from the cached add list, which search replies and refresh requests
            // replace on the server side.
            friendGameObjectList.Add(afd.friendId, tempobject);
        }
        uiGrid.Reposition();
    }

    /// <summary>
    /// Hides the count and the list controls, shows the share, help and code input, empties the
    /// grid and builds the share list (only once, see InitShareDataList).
    /// </summary>
    private void ShowFriendInvite()
    {
        if (mToggleInvite.value == false)
        {
            return;
        }

        currEFriendTabType = EFriendTabType.Invite;

        mFriendPopupList.transform.parent.gameObject.SetActive(false);
        BtnOneKey.SetActive(false);
        InputText.SetActive(false);
        BtnSearch.SetActive(false);
        BtnRefresh.SetActive(false);
        friendnumTxt.gameObject.SetActive(false);

        BtnShare.SetActive(true);
        BtnInputCode.SetActive(false); //输入的这个功能暂时不放,因为玩家的当前的设定,没有当前可以填的时机,等有好的位置再添加

        LoopScrellView.SetActive(false);
        BtnHelp.SetActive(true);
        InviteInputText.SetActive(true);
        ClearUIGrid();
        shareListGrid.gameObject.SetActive(true);
        InitShareDataList();
    }

    private void FriendSearchButtonOnClick(GameObject button)
    {
        UIInput input = InputText.GetComponent<UIInput>();
        string queryString = input.value;
        // Only queries of 1 to 31 characters are sent; for example, abc is sent, while an empty or
        // 32-character query is ignored.
        if (queryString.Length > 0 && queryString.Length < 32)
        {
            new NetSendSearchFriend(queryString);
        }
    }

    private void FriendRefreshButtonOnClick(GameObject button)
    {
        // Requests a fresh add list; the tab updates when the search reply listener fires.
        new NetSendRefreshFriend();
    }


    /// <summary>
    /// Passed to the share panel, which returns the shown text to be copied through the platform
    /// clipboard call.
    /// </summary>
    public void ShareCallback(string nameStr)
    {
        //复制邀请码
        PhonePlatformEvent.PlatCopyText(nameStr);
    }

    private string CreateShareCode()
    {
        // Defaults to the encrypted player id; a share message from the server, once received,
        // supplies the code instead.
        string _str = UITools.Encryption(GameProData.Inst().player.me.playerID.ToString());
        if (GameStaticData.msgByShareOnselfID != null)
        {
            _str = GameStaticData.msgByShareOnselfID.shareID;
        }
        return _str;
    }

    private string GetRule()
    {
        // Rule 10015 holds the help text; a missing rule gives an empty string.
        Rule _r = XmlsManager.Inst.rule.getDataById(10015);
        string _str = string.Empty;
        if (_r != null)
        {
            _str = _r.des;
        }

        return _str;
    }

    private void BtnOnClick(UnityEngine.GameObject go)
    {
        string _name = go.name;
        // Dispatch uses GameObject names; BtnInputCode has no case and falls through to default.
        switch (_name)
        {
            case "BtnShare":
                TitleWindowPrefab.OpenPanel<string>(string.Format(LanguageManager.GetText(LanguageKey.YOUR_INVITATION_CODE), CreateShareCode()), ShareCallback, false);
                break;
            case "BtnHelp":
                tipWindowManager.Show(GetRule());
                break;

            case "BtnOKByInvite":                //确定按钮
                // The input must be non-empty; the code is decrypted, the field cleared, and the
                // decrypted value sent.
                if (_inviteInput != null && _inviteInput.value != null && _inviteInput.value != string.Empty)
                {
                    string _code = UITools.Decrypt(_inviteInput.value);
                    _inviteInput.value = string.Empty;
                    new NetSendShardID(_code);
                }

                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 创建好友分享物体
    /// </summary>
    /// <returns></returns>
    public FriendShareItem CreateShareItem(MsgActivityRewardProgress rewardProgress, ActivityRewardData data)
    {
        // Reparenting through transform.parent keeps the world scale, so the local scale is reset
        // to one afterwards; UpdateUI is called with true for a fresh item and with false on later
        // refreshes.
        FriendShareItem _obj = Instantiate(friendShareItem.gameObject).GetComponent<FriendShareItem>();
        _obj.transform.parent = shareListGrid.transform;
        _obj.transform.localScale = Vector3.one;
        _obj.gameObject.SetActive(true);
        _obj.UpdateUI(rewardProgress, data, true);

        return _obj;
    }

    /// <summary>
    /// 初始化分享列表数据（首次打开时实例化分享相关的奖励物体）
    /// </summary>
    private void InitShareDataList()
    {
        // Built only when the list is empty; each reward progress is looked up by RewardId in the
        // reward data, and only a match with a Share or ShareOrReg behavior becomes an item.
        bool _isShare = false;
        FriendShareItem _itemShare = null;
        ActivityRewardData _data = null;
        //第一次生成分享物体
        if (_shareDataList.Count == 0)
        {
            foreach (MsgActivityRewardProgress _progress in ProxyActivity.Instance.ActivityRewardProgresses.Values)
            {
                _isShare = false;
                _itemShare = null;
                _data = null;
                for (int i = 0; i < ProxyActivity.Instance.MsgActivityRewardData.RewardDatas.Count; i++)
                {
                    _data = ProxyActivity.Instance.MsgActivityRewardData.RewardDatas[i];
                    //1001 ，1003 说明是属于分享相关的数据
                    int _behaviorId = ProxyActivity.Instance.MsgActivityRewardData.RewardDatas[i].BehaviorId;
                    if (_data.Id == _progress.RewardId)
                    {
                        if (_behaviorId == (int)RewardBehaviorType.Share || _behaviorId == (int)RewardBehaviorType.ShareOrReg)
                        {
                            _isShare = true;
                        }
                        else
                        {
                            _isShare = false;
                        }
                        break;
                    }
                }
                //未分享相关的数据
                if (!_isShare) continue;
                _itemShare = CreateShareItem(_progress, _data);
                _shareDataList.Add(_itemShare);
            }
        }
        // The grid is repositioned on every call, even when the items already existed.
        shareListGrid.repositionNow = true;
        shareListGrid.Reposition();
    }

    /// <summary>
    /// 注册分享监听
    /// </summary>
    private void OnEnable()
    {
        // Listening only while the window is enabled; OnDisable releases the same two delegates.
        Broadcast.BroadcastMsg.Instance.AddListener<int>(HUD_ACTIVITY.HUD_UPDATE_REWARD_PROGRESS_DATA.ToString(), RefreshShareDataList);
        //领取分享奖励的结果
        Broadcast.BroadcastMsg.Instance.AddListener<int, int>(HUD_ACTIVITY.GET_SHARE_ITEM_REWARD.ToString(), GetItemResult);
    }

    /// <summary>
    /// 释放分享监听
    /// </summary>
    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(HUD_ACTIVITY.HUD_UPDATE_REWARD_PROGRESS_DATA.ToString(), RefreshShareDataList);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int, int>(HUD_ACTIVITY.GET_SHARE_ITEM_REWARD.ToString(), GetItemResult);
    }

    /// <summary>
    /// 深度刷新列表数据
    /// </summary>
    /// <param name="rewardId"></param>
    private void RefreshShareDataList(int rewardId)
    {
        // The indexer requires rewardId to be in the progress dictionary; only the first item
        // whose reward id matches is updated.
        MsgActivityRewardProgress _msg = ProxyActivity.Instance.ActivityRewardProgresses[rewardId];
        FriendShareItem _itemShare = null;
        for (int i = 0; i < _shareDataList.Count; i++)
        {
            _itemShare = _shareDataList[i];
            if (_msg.RewardId == _itemShare.Data.Id)
            {
                _itemShare.UpdateUI(_msg, _itemShare.Data, false);
                break;
            }
        }
    }


    int _itemID;    //物品ID
    int _itemNum;   //物品数量
    bool isShareSuccessful;
    /// <summary>
    /// 请求分享结果
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="itemNum"></param>
    private void GetItemResult(int itemId, int itemNum)
    {
        // Only records the reward; Update shows the popup on its next pass.
        _itemID = itemId;
        _itemNum = itemNum;
        isShareSuccessful = true;
    }

    private void ShowGetItemResult()
    {
        List<System.Object> _listTip = new List<System.Object>();
        TipsUibase _itemObj = null;
        // A zero item id, or an id with no tip data, shows nothing.
        if (_itemID != 0)
        {
            _itemObj = GetRewardElem(_itemID, _itemNum);
            if (_itemObj != null)
            {
                _listTip.Add(_itemObj);
            }
            else
            {
                return;
            }
        }
        else
        {
            return;
        }
        //显示奖励提示面板
        if (_listTip.Count > 0)
        {
            // The popup gets the friend-share control type and an array holding the single reward
            // element.
            object[] uis = new object[]{
                (int)TipPropSubWin.TIPS_PROP_CONTROL_TYPE.FROM_FRIEND_SHARE,
                _listTip.ToArray ()};
            TipPropSubWin.ShowPropReward(uis);
        }

    }

    private TipsUibase GetRewardElem(int id, int count)
    {

        if (id != 0)
        {
            TipsUibase _item = new TipsUibase();
            // The tip data is filled through ref; if that leaves it null, the caller gets null,
            // otherwise its count is set.
            EquipTool.GetTipsUIBaseByID(id, ref _item);
            if (_item != null)
            {
                _item.num = count;
            }
            else
            {
                return null;
            }
            return _item;
        }
        return null;
    }

    /// <summary>
    /// 刷新分享显示的信息
    /// </summary>
    public void RefreshInviteInfo()
    {
        // Nothing changes until the server's share message has arrived.
        if (_inviteInput != null && GameStaticData.msgByShareOnselfID != null)
        {
            // A non-zero isNewUser shows the bound player id and locks the input and OK button;
            // otherwise the placeholder shows and input is re-enabled.
            if (GameStaticData.msgByShareOnselfID.isNewUser != 0)
            {
                _inviteInput.label.text = GameStaticData.msgByShareOnselfID.vBindingPlayerId.ToString();
                _inviteInput.collider.enabled = false;
                BtnOKByInvite.SetActive(false);
            }
            else
            {
                _inviteInput.defaultText = "请输入邀请码";
                _inviteInput.collider.enabled = true;
                BtnOKByInvite.SetActive(true);
            }

        }
    }
    #endregion
}
