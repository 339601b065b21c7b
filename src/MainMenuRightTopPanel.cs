/*
 * Drives the main menu's top-right strip: the gold and diamond counts, the invite button,
 * short-lived new-mail and friend-online tips, guide hints on the settings and task buttons, and
 * the room-password prompt. OnEnable subscribes its handlers to numbered server notifies and named
 * broadcasts, and OnDisable releases the same set, so updates arrive only while the panel is
 * active. UpdateUI refreshes the currency and reruns the invite scan, which reads invite lists and
 * player states held by GameProData and the proxy singletons and prunes stale entries from the
 * qualifying state table. Password entry is a two-step hand-off: a broadcast stores the room id
 * and raises a flag, and the next Update opens the prompt whose callback sends the join request.
 */
using UnityEngine;
using System.Collections;
using CSUI.Core;
using System.Collections.Generic;

public class MainMenuRightTopPanel : UIBaseWindow
{
    public UILabel GoldLbl;
    public UILabel DiamondLbl;
    public GameObject InviteFriendBtn;

    public GameObject OnlineObj;
    public UILabel OnlineLabel;
    public GameObject NewMail;
    public GameObject SettingBtn;

    public PhonePlatformInfo PhoneInfoPanel;
    public GameObject TaskBtn;

    public UISprite SprRechargeAble;

    public GameObject guideInfo;
    public GameObject guideTaskIcon;

    WinMainMenu _manager;

    public TiTleManager winEnterPassword;
    /// <summary>
    /// Set by the search-room broadcast and consumed by Update, which clears it before opening the
    /// prompt, so several broadcasts between two frames open the prompt only once.
    /// </summary>
    bool isOpenWinEnterPassword = false;

    /// <summary>
    /// Room id kept from OnOpenWinEnterPassword until OnEnterPassword sends the join request; a
    /// later broadcast overwrites it before the password is entered.
    /// </summary>
    int _roomID;

    public void Init(WinMainMenu manager)
    {
        _manager = manager;
    }

    #region UIBaseWindow

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
    }
    #endregion

    /// <summary>
    /// Every Add here has a matching Release in OnDisable with the same id and handler, and a new
    /// subscription needs its release too or the handler stays registered while the panel is
    /// inactive. Notify 18 refreshes the whole panel, while 7010, 7102 and the two invite-list
    /// broadcasts only rerun the invite scan.
    /// </summary>
    void OnEnable()
    {
        ReceiveNotify.Add(18, UpdateUI);
        ReceiveNotify.Add(7010, OnReceiveFriendInvite);
        ReceiveNotify.Add(7102, OnReceiveFriendInvite);

        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MAIL_MSG.NEW_MAIL).ToString(),OnMailUpdated);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)ACTION_BROADCAST_MSG.NOTIFY_FRIEND_ONLINE).ToString(), OnFrientUpdated);

        Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateBeInviteList.ToString(), OnReceiveFriendInvite);
        Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateRoomInviteList.ToString(), OnReceiveFriendInvite);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.OPEN_WINCREATEROOM.ToString(), OnOpenWinCreateRoom);
        Broadcast.BroadcastMsg.Instance.AddListener(MSG_HUD.CLOSE_WINCREATEROOM.ToString(), OnCloseWinCreateRoom);
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_SHOW_SETTING_EFFECT.ToString(), OnSettingShow);
        Broadcast.BroadcastMsg.Instance.AddListener<bool>(GUIDE_MSG.GUIDE_SHOW_QUICK_TASK_EFFECT.ToString(), OnQuickTaskShow);

        ReceiveNotify.Add(33333, UpdateGoogleRank);
        ReceiveNotify.Add(44444, UnLockAchievements);

        Broadcast.BroadcastMsg.Instance.AddListener<int>(WIN_ROOM_DATA.ENTER_PASSWORD_BY_SERCH_ROOM.ToString(), OnOpenWinEnterPassword);
    }

    void OnDisable()
    {
        ReceiveNotify.Release((ushort)18, UpdateUI);
        ReceiveNotify.Release((ushort)7010, OnReceiveFriendInvite);
        ReceiveNotify.Release((ushort)7102, OnReceiveFriendInvite);

        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MAIL_MSG.NEW_MAIL).ToString(), OnMailUpdated);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)ACTION_BROADCAST_MSG.NOTIFY_FRIEND_ONLINE).ToString(), OnFrientUpdated);

        Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateBeInviteList.ToString(), OnReceiveFriendInvite);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateRoomInviteList.ToString(), OnReceiveFriendInvite);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.OPEN_WINCREATEROOM.ToString(), OnOpenWinCreateRoom);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_HUD.CLOSE_WINCREATEROOM.ToString(), OnCloseWinCreateRoom);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_SHOW_SETTING_EFFECT.ToString(), OnSettingShow);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<bool>(GUIDE_MSG.GUIDE_SHOW_QUICK_TASK_EFFECT.ToString(), OnQuickTaskShow);

        ReceiveNotify.Release((ushort)33333, UpdateGoogleRank);
        ReceiveNotify.Release((ushort)44444, UnLockAchievements);
    }

    /// <summary>
    /// Both tips begin hidden and only appear through ShowNewMsgTip, and the first UpdateUI fills
    /// the currency labels and the invite button state.
    /// </summary>
    void Start()
    {
        NewMail.SetActive(false);
        OnlineObj.SetActive(false);
        SetNestPanelDisplay(true);
        UpdateUI();
        // Requires a direct child named ChatButton, because FindChild returns null otherwise and
        // the .gameObject access then throws.
        transform.FindChild("ChatButton").gameObject.SetActive(false);
        if (TaskBtn != null)
        {
            TaskBtn.SetActive(false);
            // TaskBtn starts hidden, and a click after it is shown goes through
            // InvokeOpenTaskPanel.
            UIEventListener.Get(TaskBtn).onClick = InvokeOpenTaskPanel;
        }

        // Uses the same rule as Invoke_OpenSettingPanel: at level 10 or higher, the settings hint
        // shows while guide key 3 is absent or stored as 1. For example, level 12 with no saved
        // key shows it, and level 12 with the key saved as 0 keeps it hidden.
        OnSettingShow(false);

        if (GameProData.Inst().player.me.level >= 10)
        {
            if (!PlayerPrefs.HasKey(GuideManager.Inst.guidePartManager.GuidePartKey[3]) || PlayerPrefs.GetInt(GuideManager.Inst.guidePartManager.GuidePartKey[3]) == 1)
            {
                OnSettingShow(true);
            }
        }
    }

    public void InvokeOpenTaskPanel(GameObject go)
    {
        // Saving guide key 7 is what stops OnOpenWinCreateRoom from showing the task hint again,
        // since that check needs the key to be absent; any stored value counts.
        PlayerPrefs.SetInt(GuideManager.Inst.guidePartManager.GuidePartKey[7], 1);

        // The current back sequence is passed along as the back target of the task window; the
        // mail and friend panels do the same.
        HudType backType = UIManager.GetInstance().GetBackSequence();
        UIManager.GetInstance().ShowWindow( HudType.winTaskPanel, backType);
    }

    public void Invoke_OpenExchangeGoldPanel()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinESExchange);
    }
    
    public void Invoke_OpenExchangeDiamondPanel()
    {
        // ShowRechargeAble gates both this action and the SprRechargeAble marker in
        // UpdateGoldAndDiamondDisplay, so after each refresh the marker matches what a tap does.
        if (ProxyPlayer.Instance.ShowRechargeAble())
            UITools.ShowRecharge();
    }

    public void Invoke_OpenMailPanel()
    {
        // A tap while mail is already the shown normal window does nothing instead of showing it
        // again; the friend panel below uses the same guard.
        if (UIManager.GetInstance().curShownNormalWindow != null && UIManager.GetInstance().curShownNormalWindow.GetID == HudType.winMail)
            return;
        HudType backType = UIManager.GetInstance().GetBackSequence();
        UIManager.GetInstance().ShowWindow(HudType.winMail, backType);
    }

    public void Invoke_OpenFriendPanel()
    {
        if (UIManager.GetInstance().curShownNormalWindow != null && UIManager.GetInstance().curShownNormalWindow.GetID == HudType.winFriend)
            return;

        HudType backType = UIManager.GetInstance().GetBackSequence();
        UIManager.GetInstance().ShowWindow(HudType.winFriend, backType);
    }

    public void Invoke_OpenMainMenu()
    {

    }

    public void Invoke_OpenSettingPanel()
    {
        // Outside normal mode the VR settings window opens and the guide check is skipped.
        if (VRManager._Mode == EVRMode.Normal)
        {
            // The hint is hidden through the broadcast, which reaches OnSettingShow here while the
            // panel is enabled.
            Broadcast.BroadcastMsg.Instance.Broadcast<bool>(GUIDE_MSG.GUIDE_SHOW_SETTING_EFFECT.ToString(), false);
            if (GameProData.Inst().player.me.level >= 10)
            {
                if (!PlayerPrefs.HasKey(GuideManager.Inst.guidePartManager.GuidePartKey[3]) || PlayerPrefs.GetInt(GuideManager.Inst.guidePartManager.GuidePartKey[3]) == 1)
                {
                    //播放声音
                    AssetCache.Inst.LoadAsset(AssetType.AUDIO, "guide_setting");
                    // When the guide still applies, the guide settings window replaces the normal
                    // one, and the early return keeps WinSetting from opening as well.
                    UIManager.GetInstance().ShowWindow(HudType.WinGuideSetting);
                    return;
                }
            }
            UIManager.GetInstance().ShowWindow(HudType.WinSetting);
        }
        else
        {
            UIManager.GetInstance().ShowWindow(HudType.WinSettingVR);
        }
    }

    public void Invoke_OpenInviteFriendPanel()
    {
         UIManager.GetInstance().ShowWindow(HudType.WinFriendInviteBattle);
    }

   #region 刷新界面
   /// <summary>
   /// Also called for notify 18, so the currency and the invite button both refresh on that
   /// message.
   /// </summary>
   public void UpdateUI()
   {
        UpdateGoldAndDiamondDisplay();
        OnReceiveFriendInvite();
   }

   public void UpdateGoldAndDiamondDisplay()
   {
       if (SprRechargeAble != null)
       {
           SprRechargeAble.gameObject.SetActive(ProxyPlayer.Instance.ShowRechargeAble());
       }
       GoldLbl.text = GameProData.Inst().player.me.gameGold.ToString();
       DiamondLbl.text = GameProData.Inst().player.me.gameIngot.ToString();
   }
   #endregion

   public void SetNestPanelDisplay(bool showNestPanel)
   {
         SettingBtn.gameObject.SetActive(true);

   }

   /// <summary>
   /// The task hint is cleared first and shown again only when all of these hold: TaskBtn has a
   /// NotifityPoint with a red point that is not hidden, guide key 7 was never saved, and at least
   /// three fights were played. With two fights played it stays hidden even when the red point is
   /// up.
   /// </summary>
   public void OnOpenWinCreateRoom()
   {
       OnQuickTaskShow(false);
       
       NotifityPoint point = TaskBtn.GetComponentInChildren<NotifityPoint>();
       if (point != null && point.RedPoint != null && point.isHide == false && !PlayerPrefs.HasKey(GuideManager.Inst.guidePartManager.GuidePartKey[7]) && GameProData.Inst().allFightCount >= 3)
       {
           OnQuickTaskShow(true);
       }
   }

   /// <summary>
   /// Hides the whole task button, not just the hint set in OnOpenWinCreateRoom.
   /// </summary>
   public void OnCloseWinCreateRoom()
   {
       TaskBtn.gameObject.SetActive(false);
   }

   /// <summary>
   /// Decides whether InviteFriendBtn shows by checking sources in order and stopping at the first
   /// that qualifies: room invites, qualifying invites, raid invites, GvG invites, then team and
   /// room invite lists. Inviters that are checked and fail are removed from the qualifying state
   /// table, so a refresh also prunes that table; entries after the first match are left untouched.
   /// </summary>
   void OnReceiveFriendInvite()
   {	
       bool msgid = false;
       foreach(RoomData data in GameProData.Inst().inviteDataList)
       {
           // The inviter is looked up among friends first and guild members second; with neither,
           // friendData stays null and the invite does not count.
           FriendData friendData = null;
           if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(data.inviteId))
           {
               friendData = GameProData.Inst().mFriendManager.mFriendList[data.inviteId];
           }

           if (friendData == null)
           {
               friendData = ProxyGuild.Instance.GetDataByGuildMemberId(data.inviteId);
           }

           // An inviter with no entry in the state table counts as Free.
           QualifyingPlayerStateType state = QualifyingPlayerStateType.Free;
           if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(data.inviteId))
           {
               state = (QualifyingPlayerStateType)ProxyQualifying.Instance.MsgQualifyingPlayerStates[data.inviteId].StateId;
           }
           //在线
           if (friendData != null && friendData.isOnline == 1 && state == QualifyingPlayerStateType.Free)
           {
               // Counts only when the inviter is online and Free; an online inviter in any other
               // state has its state entry removed by the else branch.
               msgid = true;
               break;
           }
           else
           {
               //删除状态表上信息if exist
               if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(data.inviteId))
               {
                   ProxyQualifying.Instance.MsgQualifyingPlayerStates.Remove(data.inviteId);
               }
           }
       }

       // For qualifying invites, friends count when online whatever their state, non-friends are
       // checked as guild members through ShowState, and an inviter found in neither list just has
       // its state entry dropped.
       if (!msgid)
       {
           foreach (MsgGetQualifyingInviteData inviteData in ProxyQualifying.Instance.MsgGetQualifyingInviteDatas.Values)
           {
               FriendData friendData = null;
               if (GameProData.Inst().mFriendManager.mFriendList.ContainsKey(inviteData.QualifyMemberData.PlayerId))
               {
                   friendData = GameProData.Inst().mFriendManager.mFriendList[inviteData.QualifyMemberData.PlayerId];
               }

               QualifyingPlayerStateType state = QualifyingPlayerStateType.Free;
               if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(inviteData.QualifyMemberData.PlayerId))
               {
                   state = (QualifyingPlayerStateType)ProxyQualifying.Instance.MsgQualifyingPlayerStates[inviteData.QualifyMemberData.PlayerId].StateId;
               }
               if (friendData != null)
               {
                   //在线
                   if (friendData.isOnline == 1)
                   {
                       msgid = true;
                       break;
                   }
                   else
                   {
                       //删除状态表上信息
                       if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(inviteData.QualifyMemberData.PlayerId))
                       {
                           ProxyQualifying.Instance.MsgQualifyingPlayerStates.Remove(inviteData.QualifyMemberData.PlayerId);
                       }
                   }
               }
               else
               {
                   MsgTeamMemberData memberdata = ProxyGuild.Instance.GetGuildMemberData(inviteData.QualifyMemberData.PlayerId);
                   if (memberdata != null)
                   {
                       if (memberdata.ShowState())
                       {
                           msgid = true;
                           break;
                       }
                       else
                       {
                           //删除状态表上信息
                           if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(inviteData.QualifyMemberData.PlayerId))
                           {
                               ProxyQualifying.Instance.MsgQualifyingPlayerStates.Remove(inviteData.QualifyMemberData.PlayerId);
                           }
                       }
                   }
                   else if (ProxyQualifying.Instance.MsgQualifyingPlayerStates.ContainsKey(inviteData.QualifyMemberData.PlayerId))
                   {
                       ProxyQualifying.Instance.MsgQualifyingPlayerStates.Remove(inviteData.QualifyMemberData.PlayerId);
                   }
               }
           }
       }

       //Raid
       if (!msgid && ProxyPlayer.Instance.RaidBeInviteList.Count > 0 && !GameProData.Inst().isRaidWaitPlayer)
       {
           // Count > 0 was already checked, so this loop sets the flag on its first entry; while
           // isRaidWaitPlayer is set, raid invites are ignored.
           foreach (MsgRaidInvitationInfo msg in ProxyPlayer.Instance.RaidBeInviteList.Values)
           {
               msgid = true;
               break;
           }
       }

       //GVG
       if (!msgid && ProxyPlayer.Instance.GvGBeInviteList.Count > 0 && !GameProData.Inst().isGvGWaitPlayer)
       {
           // Same pattern for GvG invites, skipped while isGvGWaitPlayer is set.
           foreach (MsgGVGInvite msg in ProxyPlayer.Instance.GvGBeInviteList.Values)
           {
               msgid = true;
               break;
           }
       }
	   
	   //组房
       if (!msgid)
       {
           // Team and room invites count whenever either list is non-empty, with no online or
           // state check.
           if (ProxyQualifyingTeam.Instance.TeamBeInviteList.Count > 0 || ProxyQualifyingTeam.Instance.RoomInviteDataList.Count > 0)
           {
               msgid = true;
           }
       }

       InviteFriendBtn.SetActive(msgid);
       
       if (msgid)
       {
           InviteFriendBtn.GetComponent<UIPanel>().depth = 100;
       }
       else
       {
           InviteFriendBtn.GetComponent<UIPanel>().depth = 0;
       }
       
   }

    void OnMailUpdated(MsgBase msg)
    {
        // Each new mail starts its own two-second coroutine on the same tip object.
        StartCoroutine(ShowNewMsgTip(NewMail));
    }

    void OnFrientUpdated(MsgBase msg)
    {
        MsgFriendOnline frinentupdate = msg as MsgFriendOnline;
        OnlineLabel.text = string.Format(LanguageManager.GetText("WINFRIEND_ONLINE_FRIEND"),frinentupdate.friendName);
        StartCoroutine(ShowNewMsgTip(OnlineObj));
    }

    /// <summary>
    /// Overlapping calls on one object are not merged. With calls at 0 s and 1 s, the first
    /// coroutine hides the tip at 2 s and the second hides it again at 3 s, so the tip shows for
    /// two seconds from the first call.
    /// </summary>
    IEnumerator ShowNewMsgTip(GameObject go)
    {
        go.SetActive(true);
        yield return new WaitForSeconds(2f);
        go.SetActive(false);
    }

    void OnSettingShow(bool value)
    {
        guideInfo.SetActive(value);
    }

    void OnQuickTaskShow(bool value)
    {

        guideTaskIcon.SetActive(value);
    }

    /// <summary>
    /// Sends two leaderboard updates through the phone platform bridge, each as JSON built from a
    /// Hashtable; it returns without sending anything if ProxyPlayerInfo has no instance.
    /// </summary>
    void UpdateGoogleRank()
    {
        if (ProxyPlayerInfo.Instance == null)
            return;
        PlayerQualifuingFightInfoData data = ProxyPlayerInfo.Instance.QualifyingAllData();
        PlayerShowData pvpMode = ProxyPlayerInfo.Instance.PvpModeAllScoreData();

        Hashtable headShotParam = new Hashtable();
        headShotParam.Add("leaderboardID", "headshot");
        // Headshots from qualifying and PvP mode are summed, and a missing source adds zero: 12
        // and 30 give 42, and with no data at all the score sent is 0.
        int headShotCount = 0;
        if (data != null)
        {
            headShotCount += data.HeadCount;
        }

        if (pvpMode != null)
        {
            headShotCount += pvpMode.HeadCount;
        }
        headShotParam.Add("score", headShotCount);

        PhonePlatformEvent.PlatFormGoogleGameUpdateLeaderboardScore(headShotParam.toJson());

        Hashtable KillDeathParam = new Hashtable();
        KillDeathParam.Add("leaderboardID", "killdeath");

        float KillDeathRatio = 0;
        if (pvpMode != null)
        {
            // Deaths below 1 are treated as 1 to avoid dividing by zero: 15 kills with 0 deaths
            // give 15, and 9 kills with 4 deaths give 2.25.
            KillDeathRatio = (float)pvpMode.KillCount / (pvpMode.DieCount < 1 ? 1 : pvpMode.DieCount);
        }
        // Unlike the headshot count, which is added as an int, the ratio is added as a string.
        KillDeathParam.Add("score", "" + KillDeathRatio);

        PhonePlatformEvent.PlatFormGoogleGameUpdateLeaderboardScore(KillDeathParam.toJson());
    }

    void UnLockAchievements()
    {
        PhonePlatformEvent.PlatFormGoogleGameUnlockAchievements(GameProData.Inst().curFinishTaskId);
    }

    /// <summary>
    /// The prompt opens here, on a frame after OnOpenWinEnterPassword raised the flag, rather than
    /// inside the broadcast handler; the entered text goes to OnEnterPassword.
    /// </summary>
    void Update()
    {
        if (isOpenWinEnterPassword)
        {
            isOpenWinEnterPassword = false;
            winEnterPassword.OpenPanel<string>(LanguageManager.GetText(LanguageKey.ROOM_TIP_SEARCH_1), OnEnterPassword , true);
        }
    }

    void OnOpenWinEnterPassword(int roomID)
    {
        _roomID = roomID;
        isOpenWinEnterPassword = true;
        
    }

    /// <summary>
    /// The weapon loadout is checked before the password, so a failed VerifyWponPackge returns with
    /// no join and no password tip, even when the password is empty.
    /// </summary>
    void OnEnterPassword(string password)
    {
        Dictionary<int, int[]> selectedItem = GameProData.Inst().equipList.CheckWeaponCanEnterFight(0, false);
        if (!GameProData.Inst().VerifyWponPackge(selectedItem))
        {
            return;
        }

        // The count from UavTool is worked out from the same selected loadout that passed
        // verification and is sent with the join request.
        int maxuavCount = UavTool.GetCurrentMaxUavFight(selectedItem);
        
        // Null or empty input only queues the ROOM_TIP_SEARCH_2 tip, and no join request is sent.
        if (password == null || password == string.Empty)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.ROOM_TIP_SEARCH_2));
        }
        else
        {
            // The request carries the room id stored from the broadcast, the entered password and
            // the computed count.
            new NetSendJoinRoom(_roomID, password, maxuavCount);
        }
    }
}
