using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Left-hand player list for friend or private chat; the selected player's conversation is shown in
/// viewManager.
/// </summary>
public class SingleChatManager : MonoBehaviour {

    public SingleMessageViewManager viewManager;
    public GameObject ChatPlayerItem;
    public UIGrid grid;
    public UILabel TotleLabel;

    List<int> playerIdList;
    public int curSecletedPlayerId = 0;
    int curIndex = 0;

    List<Transform> _list = new List<Transform>();
    int _OnSetCeclectedId = 0;
    public DatachatType.ChatMessageType _curType;

    private bool isRefreshChat = false;
    private bool isCheckChatNoRead = false;

    bool isRefresh = false;

    // Use this for initialization
    void Start() {
        GameProData.Inst()._chatManager._onGetChatPerMessage += _onGetChatPerMessage;
    }

    // Update is called once per frame
    void Update() {
        // Friend refresh flags live on shared managers and are cleared here only while this list
        // shows friends.
        if (GameProData.Inst().FriendChatListManager.isRefresh && _curType == DatachatType.ChatMessageType.Friend) {
            if (GameProData.Inst().FriendChatListManager.curGetChatId == curSecletedPlayerId) {
                // The open conversation is reloaded only when the new message belongs to the
                // selected friend.
                DefualtSecleted(curIndex);
            }
            SetHasReadOrOnt();
            GameProData.Inst().FriendChatListManager.isRefresh = false;
        }
        if (GameProData.Inst().FriendListManager.isRefreshFriendList && _curType == DatachatType.ChatMessageType.Friend) {
            Show(_curType);
            GameProData.Inst().FriendListManager.isRefreshFriendList = false;
        }

        if (isRefresh) {
            // Private-chat rebuilds run only in Per mode and while active; the flag is cleared
            // regardless.
            if (gameObject.activeSelf && _curType == DatachatType.ChatMessageType.Per) {
                Show(_curType);
            }
            isRefresh = false;
        }

        if (isRefreshChat) {
            if (gameObject.activeSelf) {
                DefualtSecleted(curIndex);
            }
            isRefreshChat = false;
        }
        if (isCheckChatNoRead) {
            SetHasReadOrOnt();
            isCheckChatNoRead = false;
        }

    }
    void OnDestroy() {
        GameProData.Inst()._chatManager._onGetChatPerMessage -= _onGetChatPerMessage;
    }
    /// <summary>
    /// A sender not yet in the list forces a full rebuild; a known sender only updates markers, and
    /// reloads the view if selected.
    /// </summary>
    void _onGetChatPerMessage(int vPlayerId) {
        // playerIdList is null until Show has run, so a message arriving earlier would throw here.
        if (!playerIdList.Contains(vPlayerId)) {
            isRefresh = true;
        } else {
            isCheckChatNoRead = true;
            if (curSecletedPlayerId == vPlayerId) {
                isRefreshChat = true;
            }
        }
    }

    public void Show(DatachatType.ChatMessageType vType) {
        ClearShow();
        _curType = vType;
        if (vType == DatachatType.ChatMessageType.Friend) {
            playerIdList = new List<int>();
            // Online friends come first, then offline, and list indexes follow that order.
            playerIdList.AddRange(GameProData.Inst().FriendListManager.onLineFriendIdList);
            playerIdList.AddRange(GameProData.Inst().FriendListManager.offLineFriendIdList);
            ShowFriendList();
        } else if (vType == DatachatType.ChatMessageType.Per) {
            playerIdList = GameProData.Inst()._chatManager.GetPerChatList();
            ShowPerChatList();
        }
        gameObject.SetActive(true);
    }

    void ShowFriendList() {
        int vCount = playerIdList.Count;
        int index = -1;
        while ((++index) < vCount) {
            // Ids missing from friendList are skipped, so _list indexes can fall out of step with
            // playerIdList.
            if (!GameProData.Inst().FriendListManager.friendList.ContainsKey(playerIdList[index])) {
                continue;
            }
            GameObject vObj = (GameObject)Instantiate(ChatPlayerItem) as GameObject;
            vObj.transform.parent = grid.transform;
            vObj.transform.localScale = new Vector3(1, 1, 1);
            vObj.transform.localPosition = new Vector3(0, 0, 0);
            _list.Add(vObj.transform);
            DataFriend vData = GameProData.Inst().FriendListManager.friendList[playerIdList[index]];
            vObj.GetComponent<ChatPlayerItemManager>()._data = vData;
            vObj.GetComponent<ChatPlayerItemManager>().CheckHasRead();
            grid.repositionNow = true;
        }
        DefualtSecleted(curIndex);
    }
    void ShowPerChatList() {
        int vCount = playerIdList.Count;
        int index = -1;
        while ((++index) < vCount) {
            GameObject vObj = (GameObject)Instantiate(ChatPlayerItem) as GameObject;
            vObj.transform.parent = grid.transform;
            vObj.transform.localScale = new Vector3(1, 1, 1);
            vObj.transform.localPosition = new Vector3(0, 0, 0);
            _list.Add(vObj.transform);
            DataFriend vData = new DataFriend();
            vData = GameProData.Inst()._chatManager.GetPlayerData(playerIdList[index]);
            vObj.GetComponent<ChatPlayerItemManager>()._data = vData;
            vObj.GetComponent<ChatPlayerItemManager>().CheckHasRead();
            // Private rows are also added to the grid explicitly before repositioning.
            grid.AddChild(vObj.transform);
            grid.repositionNow = true;
        }
        DefualtSecleted(curIndex);
        // A selection requested by OnSetCeclected before the list existed is applied once rows
        // exist, then dropped.
        if (_OnSetCeclectedId != 0) {
            if (playerIdList.Contains(_OnSetCeclectedId)) {
                curIndex = playerIdList.IndexOf(_OnSetCeclectedId);
                DefualtSecleted(curIndex);
            }

            _OnSetCeclectedId = 0;
        }
    }

    void DefualtSecleted(int vIndex) {
        viewManager.Clear();
        // An out-of-range or -1 index falls back to the first row; with no rows nothing is
        // selected and the view stays cleared.
        if (vIndex == -1 || _list.Count <= vIndex) {
            vIndex = 0;
        }
        if (_list.Count > vIndex) {
            _list[vIndex].GetComponent<UIToggle>().value = true;
            OnSelectedPlayer(playerIdList[vIndex]);
        }
    }

    void OnSelectedPlayer(int vPlayerId) {
        List<DataChatMessage> vList = new List<DataChatMessage>();
        DataChatMessage vData;
        if (_curType == DatachatType.ChatMessageType.Friend) {
            DataFriendChat vFriendData = GameProData.Inst().FriendChatListManager.GetFriendChatById(vPlayerId);
            // Friend messages are copied into chat message objects; lines whose name matches the
            // local player get the local player id.
            if (vFriendData.msgList.Count > 0) {
                int vFriendDataCount = vFriendData.msgList.Count;
                int index = -1;
                while ((++index) < vFriendDataCount) {
                    vData = new DataChatMessage();
                    vData.chatId = vFriendData.msgList[index].chatId;
                    vData.message = vFriendData.msgList[index].msg;
                    vData.chatPlayerName = vFriendData.msgList[index].name;
                    vData.level = vFriendData.msgList[index].level;
                    vData.vipLevel = vFriendData.msgList[index].VipLevel;
                    vData.icon = vFriendData.msgList[index].icon;
                    vData.content_type = vFriendData.msgList[index].content_type;
                    vData.strfilepath = vFriendData.msgList[index].strfilepath;
                    vData.urlfilepath = vFriendData.msgList[index].urlfilepath;
                    if (vData.chatPlayerName == GameProData.Inst().player.me.playerName) {
                        vData.chatPlayerId = GameProData.Inst().player.me.playerID;
                    } else {
                        vData.chatPlayerId = vPlayerId;
                    }
                    vData.chatType = DatachatType.ChatMessageType.Friend;
                    vList.Add(vData);
                }
            }
        } else if (_curType == DatachatType.ChatMessageType.Per) {
            // Private messages are fetched by id; ids without data are skipped.
            List<int> vlistid = GameProData.Inst()._chatManager.GetPerChatIds(vPlayerId);
            int vlistCount = vlistid.Count;
            int index2 = -1;
            while ((++index2) < vlistCount) {
                vData = GameProData.Inst()._chatManager.GetChatMessageById(vlistid[index2]);
                if (vData != null) {
                    vList.Add(vData);
                }
            }
        }

        viewManager.Show(vList);
        curSecletedPlayerId = vPlayerId;
        curIndex = playerIdList.IndexOf(vPlayerId);
        // Selecting a player marks that conversation read in both the friend and private unread
        // stores.
        GameProData.Inst().FriendChatListManager.SetSomeoneChatHasRead(vPlayerId);
        if (GameProData.Inst()._chatManager.perChatOnReadList.Contains(vPlayerId)) {
            GameProData.Inst()._chatManager.perChatOnReadList.Remove(vPlayerId);
        }
        int _listCount = _list.Count;
        while ((--_listCount) > -1) {
            _list[_listCount].GetComponent<ChatPlayerItemManager>().SwapLableColor();
        }

        SetHasReadOrOnt();
    }

    void SetHasReadOrOnt() {
        int vListCount = _list.Count;
        while ((--vListCount) > -1) {
            _list[vListCount].GetComponent<ChatPlayerItemManager>().CheckHasRead();
        }
        gameObject.SendMessageUpwards("CheckHasReadOrNot", SendMessageOptions.DontRequireReceiver);
    }

    public void OnSetCeclected(int vId) {
        _OnSetCeclectedId = vId;
        if (_OnSetCeclectedId != 0) {
            // If the id is not listed yet it is stored only until the next private list build.
            if (playerIdList != null && playerIdList.Contains(_OnSetCeclectedId)) {
                curIndex = playerIdList.IndexOf(_OnSetCeclectedId);
                DefualtSecleted(curIndex);
            }
            _OnSetCeclectedId = 0;
        }
    }

    public void ClearShow() {
        int vListCount = _list.Count;
        while ((--vListCount) > -1) {
            Destroy(_list[vListCount].gameObject);
        }
        // Clearing also resets the selected id but keeps curIndex, so the next build reselects the
        // same position.
        _list = new List<Transform>();
        curSecletedPlayerId = 0;
        gameObject.SetActive(false);
    }
}
