/*
 * Shows two tabbed lists of matches (short-time and self-built) and, for the selected match, the
 * players' reports plus the local player's own report, with a pop-up action menu for a clicked
 * player. The broadcast handlers registered in AddListener only copy incoming data and raise a
 * flag. Update calls Refresh each frame, which clears each raised flag and rebuilds the matching
 * grid, so grid rebuilding never happens inside the handlers. Opening the window requests the
 * match lists, and selecting a match or switching tab requests that match's player list. Listeners
 * are removed again in OnDestroy through OnClose.
 */
using CSUI.Core;
using System.Collections.Generic;
using UnityEngine;
using Broadcast;


public class WinESReport : UIBaseWindow {

    public UIGrid shortTimeMatchGrid;               //短时赛列表
    public UIGrid oneselfMatchGrid;                 //自建赛列表
    public UIGrid playerInfoGrid;                   //玩家信息列表
    public UIToggle shortTimeMatchTab;              //短时赛tab
    public UIToggle oneselfMatchTab;                //自建赛tab

    public GameObject tipPart;                      //动作处理tip
    public GameObject otherInfoBtn;                 //他人信息按钮
    public GameObject addFriendBtn;                 //加好友按钮
    public GameObject privateChatBtn;               //私聊按钮

    public GameObject matchItemClone;               //比赛列表item
    public GameObject playerInfoByMatchClone;       //比赛相关玩家列表item

    public ESReportPlayerInfoItem oneselfReportItem;      //自己上报信息item

    private List<GameObject> _shortTimeMatchItemList;    //短时赛item列表
    private List<GameObject> _oneselfMatchItemList;      //自建赛item列表

    private List<ESRepostData> _repostDataList;     //当前比赛上报列表
    private ESRepostData _oneselfInfo;              //自己的上报信息
    private List<ESMatchData> _matchDataByShortTimeList;    //短时赛数据列表
    private List<ESMatchData> _matchDataByOneselfList;      //自建赛数据列表
    private List<ESReportPlayerInfoItem> _playerInfoItemList = new List<ESReportPlayerInfoItem>();            //玩家信息列表
    private ESReportMatchItem _curSelectMatchItem;
    /// <summary>
    /// The player item last clicked; the view-info, add-friend and private-chat buttons all act on
    /// it.
    /// </summary>
    private ESReportPlayerInfoItem _curSelectPlayerItem;

    private bool isUpdateMatchList;                 //列表需要更新
    private bool isUpdateOneselfMatchList;          //自建赛列表需要更新
    private bool isUpdatePlayerList;                //玩家信息列表需要更新
    private bool isUpdateOneselfInfo;               //自己的论述需要更新
    private bool isShowMenu;                        //显示动作处理
    /// <summary>
    /// Set by Refresh once the first self-built list has been shown; until then tab changes send
    /// nothing and the first self-built item is selected without requesting its players.
    /// </summary>
    private bool isInit;

    private ESReportMatchItem _curSelectShortTimeItem;      //当前短时赛列表选择item
    private ESReportMatchItem _curSelectOneselfItem;        //当前自建赛列表选择item

	/// <summary>
	/// World position of the last left-button press; the action menu is placed here when it is
	/// shown.
	/// </summary>
	Vector3 _worldPos = Vector3.zero;
	
	/// <summary>
	/// The window id and HUD name are set before the base initialisation runs.
	/// </summary>
	public override void InitWindowOnAwake() {
        windowID = HudType.WinESReport;
        windowData.HudName = LanguageManager.GetText("WINESREPORT_HUD_NAME");
        base.InitWindowOnAwake();
        InitWindowCoreData();
    }

    protected override void InitWindowCoreData() {
        base.InitWindowCoreData();
        preWindowID = HudType.WinESports;
        windowData.showMode = UIWindowShowMode.HideOther;
        windowData.colliderMode = UIWindowColliderMode.TextureBg;

        // Listeners are registered before the request is sent, so the reply handlers are already
        // in place when the match lists arrive.
        AddListener();

        new NetSendGetMatchList();
    }



    public override void ShowWindow() {
        base.ShowWindow();

        // Turns the shared 3D model off while this window is on screen.
        UIModelManager.Instance.SetModelActive(false);
    }

    void Update() {
        Refresh();
    }

    void OnDestroy() {
        OnClose();
    }

    public void OnClose() {
        ReleaseListener();
    }

    void Refresh() {
        // Any left-button release hides an open menu; because this check runs before the
        // isShowMenu block, a menu requested before this Refresh is hidden and then shown again in
        // the same frame.
        bool bTouch = Input.GetMouseButtonUp(0);
        if (bTouch && tipPart.activeSelf) {
            tipPart.SetActive(false);
        }

        //touch 射线右键时候不能获取mousePosition
        bool bRight = Input.GetMouseButtonDown(0);
        // Converts the press position into world space with the UI camera so it can be used
        // directly as the menu's position.
        if (bRight) {
           _worldPos = UICamera.currentCamera.ScreenToWorldPoint(Input.mousePosition);
        }

        if (isShowMenu) {
            isShowMenu = false;
            tipPart.SetActive(true);
            tipPart.transform.position = _worldPos;
        }

        if (isUpdateMatchList) {
            isUpdateMatchList = false;
            OnShowMatchList();
        }

        if (isUpdateOneselfMatchList) {
            isUpdateOneselfMatchList = false;
            OnShowOneselfMatchList();
            // From here on, tab changes and self-built first-item selection send player-list
            // requests.
            isInit = true;
        }

        if (isUpdatePlayerList) {
            isUpdatePlayerList = false;
            OnShowPlayerInfoList();
        }

        if (isUpdateOneselfInfo) {
            isUpdateOneselfInfo = false;
            oneselfReportItem.OnInit(_oneselfInfo, true);
        }
    }

    void AddListener() {
        BroadcastMsg.Instance.AddListener<List<ESMatchData>>(ReceiveMsg.RECEIVE_SHORT_TIME_MATCH_LIST.ToString(), OnSetShortTimeMatchList);
        BroadcastMsg.Instance.AddListener<List<ESMatchData>>(ReceiveMsg.RECEIVE_ONESELF_MATCH_LIST.ToString(), OnSetOneselfMatchList);
        BroadcastMsg.Instance.AddListener<List<ESRepostData>>(ReceiveMsg.RECEIVE_PLAYER_INFO_MATCH.ToString(), OnSetPlayerInfoByMatch);
        BroadcastMsg.Instance.AddListener<ESRepostData>(ReceiveMsg.RECEIVE_ONESELF_INFO_MATCH.ToString(), OnSetOneSelfInfoByMatch);

        // A click on the window itself closes the action menu.
        UIEventListener.Get(gameObject).onClick = OnTipClick;
        UIEventListener.Get(otherInfoBtn).onClick = OnOtherInfo;
        UIEventListener.Get(addFriendBtn).onClick = OnAddFriend;
        UIEventListener.Get(privateChatBtn).onClick = OnPrivateChat;

        EventDelegate.Add(shortTimeMatchTab.onChange, OnTypeChange);
        EventDelegate.Add(oneselfMatchTab.onChange, OnTypeChange);
    }

    /// <summary>
    /// Both tabs call this, once for the tab turning off and once for the tab turning on. Player
    /// items are hidden on every call, but only the tab whose value is now true re-requests the
    /// players of its own remembered selection, so each tab keeps its own selected match.
    /// </summary>
    void OnTypeChange() {
        UIToggle toggle = UIToggle.current;

        _playerInfoItemList.ForEach(i => {
            i.gameObject.SetActive(false);
        });

        if (toggle.value && isInit) {
            if (toggle.gameObject.name.Equals("TabTypeCM")) {
                if (_curSelectShortTimeItem != null) {
                    new NetSendGetPlayerInfoListByMatch(_curSelectShortTimeItem.Data.id);
                }
            } else if (toggle.gameObject.name.Equals("TabTypeRT")) {
                if (_curSelectOneselfItem != null) {
                    new NetSendGetPlayerInfoListByMatch(_curSelectOneselfItem.Data.id);
                }
            }
        }
    }

    void ReleaseListener() {
        BroadcastMsg.Instance.ReleaseListener<List<ESMatchData>>(ReceiveMsg.RECEIVE_SHORT_TIME_MATCH_LIST.ToString(), OnSetShortTimeMatchList);
        BroadcastMsg.Instance.ReleaseListener<List<ESMatchData>>(ReceiveMsg.RECEIVE_ONESELF_MATCH_LIST.ToString(), OnSetOneselfMatchList);
        BroadcastMsg.Instance.ReleaseListener<List<ESRepostData>>(ReceiveMsg.RECEIVE_PLAYER_INFO_MATCH.ToString(), OnSetPlayerInfoByMatch);
        BroadcastMsg.Instance.ReleaseListener<ESRepostData>(ReceiveMsg.RECEIVE_ONESELF_INFO_MATCH.ToString(), OnSetOneSelfInfoByMatch);

        EventDelegate.Remove(shortTimeMatchTab.onChange, OnTypeChange);
        EventDelegate.Remove(oneselfMatchTab.onChange, OnTypeChange);
    }

    /// <summary>
    /// Copies the elements into a window-owned list, replacing its previous contents, and leaves
    /// the grid rebuild to Refresh.
    /// </summary>
    void OnSetShortTimeMatchList(List<ESMatchData> list) {
        if(_matchDataByShortTimeList == null) {
            _matchDataByShortTimeList = new List<ESMatchData>();
        }
        _matchDataByShortTimeList.Clear();
        list.ForEach(i => {
            _matchDataByShortTimeList.Add(i);
        });
        isUpdateMatchList = true;
    }

    void OnSetOneselfMatchList(List<ESMatchData> list) {
        if(_matchDataByOneselfList == null) {
            _matchDataByOneselfList = new List<ESMatchData>();
        }
        _matchDataByOneselfList.Clear();
        list.ForEach(i => {
            _matchDataByOneselfList.Add(i);
        });
        isUpdateOneselfMatchList = true;
    }

    void OnSetPlayerInfoByMatch(List<ESRepostData> list) {
        if (_repostDataList == null) {
            _repostDataList = new List<ESRepostData>();
        }
        _repostDataList.Clear();
        list.ForEach(i => {
            _repostDataList.Add(i);
        });
        isUpdatePlayerList = true;
    }

    /// <summary>
    /// Stores the reference as given; Refresh re-initialises the window's own report item from it.
    /// </summary>
    void OnSetOneSelfInfoByMatch(ESRepostData vData) {
        _oneselfInfo = vData;
        isUpdateOneselfInfo = true;
    }

    //显示比赛列表
    void OnShowMatchList() {
        if (_shortTimeMatchItemList == null) {
            _shortTimeMatchItemList = new List<GameObject>();
        }
        OnInitMatchItem(_matchDataByShortTimeList, _shortTimeMatchItemList, shortTimeMatchGrid);
        shortTimeMatchGrid.Reposition();
        shortTimeMatchGrid.enabled = true;
    }

    void OnShowOneselfMatchList() {
        if (_oneselfMatchItemList == null) {
            _oneselfMatchItemList = new List<GameObject>();
        }
        OnInitMatchItem(_matchDataByOneselfList, _oneselfMatchItemList, oneselfMatchGrid, true);
        oneselfMatchGrid.Reposition();
        oneselfMatchGrid.enabled = true;
    }

    /// <summary>
    /// Clones one match item per data entry under the grid and binds its click. The first item, if
    /// it has a UIToggle, becomes the remembered selection for its tab and requests its players.
    /// Example: at start the short-time list arrives and its first match is requested; the
    /// self-built list then arrives while isInit is false, so its first item is selected but not
    /// requested.
    /// </summary>
    void OnInitMatchItem(List<ESMatchData> vDataList, List<GameObject> itemList, UIGrid grid, bool isOneself = false) {
        Transform trans = null;
        ESReportMatchItem itemScript = null;
        int count = vDataList.Count;

        for (int i = 0; i < count; i++) {
            trans = GTool.CreateCloneItem(grid.transform, matchItemClone.transform);
            itemList.Add(trans.gameObject);

            itemScript = trans.GetComponent<ESReportMatchItem>();
            itemScript.OnInitItem(vDataList[i]);
            UIEventListener.Get(itemScript.gameObject).onClick = OnMatchItemClick;

            //默认第一个选中 或者 进入自建赛 默认第一个选中
            if (i == 0) {
                UIToggle toggle = itemScript.GetComponent<UIToggle>();
                if (toggle != null) {

                    if (!isOneself) {
                        _curSelectShortTimeItem = itemScript;
                    } else {
                        _curSelectOneselfItem = itemScript;
                    }

                    toggle.value = true;
                    // Skipping the request here keeps the initial self-built load from replacing
                    // the short-time tab's player list, since both replies fill the same report
                    // list.
                    if (!isInit && isOneself) {
                        continue;
                    }

                    new NetSendGetPlayerInfoListByMatch(itemScript.Data.id);
                }

            }

            
        }
    }
    //比赛列表项点击
    void OnMatchItemClick(GameObject go) {
		
        ESReportMatchItem script = go.GetComponent<ESReportMatchItem>();
        if (script != null) {
            if (shortTimeMatchTab.value && isInit) {
                _curSelectShortTimeItem = script;
            } else if(oneselfMatchTab.value) {
                _curSelectOneselfItem = script;
            }

            new NetSendGetPlayerInfoListByMatch(script.Data.id);
        }
    }


    void OnShowPlayerInfoListTest() {
        ESReportPlayerInfoItem item = null;
        Transform trans = null;
        for(int i = 0; i < 10; i++) {
            trans = GTool.CreateCloneItem(playerInfoGrid.transform, playerInfoByMatchClone.transform);
            item = trans.GetComponent<ESReportPlayerInfoItem>();

            UIEventListener.Get(item.gameObject).onClick = OnPlayerInfoClick;
        }
    }

    //显示比赛相关玩家信息列表
    void OnShowPlayerInfoList() {
        int newCount = _repostDataList.Count;
        int oldCount = _playerInfoItemList.Count;

        _playerInfoItemList.ForEach(i => {
            i.gameObject.SetActive(false);
        });

        if (newCount == 0) {
            return;
        }

        ESRepostData data = null;
        ESReportPlayerInfoItem itemScript = null;
        Transform itemTrans = null;

        for (int i = 0; i < newCount; i++) {
            data = _repostDataList[i];

            if (i < oldCount) {
                itemScript = _playerInfoItemList[i];
                itemScript.gameObject.SetActive(true);
            } else {
                itemTrans = GTool.CreateCloneItem(playerInfoGrid.transform, playerInfoByMatchClone.transform);
                itemScript = itemTrans.GetComponent<ESReportPlayerInfoItem>();

                // A clone lacking the item component is skipped and never enters the pool.
                if (itemScript != null) {
                    _playerInfoItemList.Add(itemScript);

                    UIEventListener.Get(itemScript.gameObject).onClick = OnPlayerInfoClick;
                } else {
                    continue;
                }
            }

            if (itemScript != null) {
                itemScript.OnInit(data);
            } else {
                continue;
            }
        }

        playerInfoGrid.Reposition();
        playerInfoGrid.enabled = true;
    }
    //玩家信息列表项点击
    void OnPlayerInfoClick(GameObject go) {
		
        ESReportPlayerInfoItem script = go.GetComponent<ESReportPlayerInfoItem>();
        if (script != null) {
            _curSelectPlayerItem = script;
            isShowMenu = true;
        }
    }

    //动作处理tip点击
    public void OnTipClick(GameObject go) {
        tipPart.SetActive(false);
    }

    //查看玩家按钮点击
    void OnOtherInfo(GameObject go) {
		if (_curSelectPlayerItem == null || _curSelectPlayerItem.Data == null) {
			return;
		}
        int pId = 0;
        if (_curSelectPlayerItem != null) {
            pId = _curSelectPlayerItem.Data.ID;
        }
        if (pId == 0) {
            return;
        }

        UIManager.GetInstance().ShowWindow(HudType.OtherPlayerInfo);

        new NetSendGetOtherPlayerDataForRankList(pId);
    }

    //加好友按钮点击
    void OnAddFriend(GameObject go) {
		if (_curSelectPlayerItem == null || _curSelectPlayerItem.Data == null) {
			return;
		}
        new NetSendAddFriendId(_curSelectPlayerItem.Data.ID);
    }

    //私聊按钮点击
    void OnPrivateChat(GameObject go) {
		if (_curSelectPlayerItem == null || _curSelectPlayerItem.Data == null) {
			return;
		}
        int pId = _curSelectPlayerItem.Data.ID;

        // A player not yet in the friend list is first registered as a stranger, built from the
        // report's name, VIP level, level and icon, before the single chat is opened by ID.
        if (!GameProData.Inst().mFriendManager.CheckIsInFriendList(pId)) {
            FriendData data = new FriendData();
            data.friendId = pId;
            data.name = _curSelectPlayerItem.Data.playerName;
            data.vipLevel = _curSelectPlayerItem.Data.vip;
            data.level = _curSelectPlayerItem.Data.lv;
            data.icon = _curSelectPlayerItem.Data.icon;
            GameProData.Inst().mFriendManager.AddStrange(data);
        }

        GameRunningData.Instance.OpenChatWin(NewChat.part.ChatType.Chat_Single, pId);
    }
}
