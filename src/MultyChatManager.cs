/*
 * Maintains the main chat list of one message type, rebuilding at most 30 rows whenever the chat
 * manager reports a new message. Horn messages use a dedicated prefab. Other messages use a left
 * or right prefab depending on whether the local player sent them. Rows report their size upward
 * to ReSetPlace, which stacks them. It then moves the scroll view and its clip offset together, so
 * short lists sit against one edge of the visible area and long lists use a fixed scroll position.
 * Showing team chat also marks guild chat as read.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultyChatManager : MonoBehaviour {

    public Transform scrollView;
    public GameObject chatItemLeft;
    public GameObject chatItemRight;

    public GameObject chatItemHorn;

    List<ChatItemManager> chatList = new List<ChatItemManager>();

    DatachatType.ChatMessageType _curType;
    bool isRefresh = false;
    /// <summary>
    /// Caps how many entries Show takes from the end of the id list.
    /// </summary>
    int limit = 30;
    // Use this for initialization
    void Start() {
        GameProData.Inst()._chatManager._onGetChatMessage += GetMessageShow;
    }

    void OnDestroy() {
        GameProData.Inst()._chatManager._onGetChatMessage -= GetMessageShow;
    }


    // Update is called once per frame
    void Update() {
        if (isRefresh) {
            if (gameObject.activeSelf) {
                Show(_curType);
            }
            // Sent even when this list is hidden, so ancestors re-check unread state on every new
            // message.
            gameObject.SendMessageUpwards("CheckHasReadOrNot", SendMessageOptions.DontRequireReceiver);
            isRefresh = false;
        }
    }

    void GetMessageShow() {
        isRefresh = true;
    }

    public void Show(DatachatType.ChatMessageType vType) {
        _curType = vType;
        ClearShow();
        List<int> vList = GameProData.Inst()._chatManager.GetChatListByType(vType);
        // Viewing team chat clears the guild unread flag and broadcasts that guild chat was read.
        if (vType == DatachatType.ChatMessageType.Team) {
            ProxyGuild.Instance.UnReadChat = false;
            Broadcast.BroadcastMsg.Instance.Broadcast(WinTeamMsg.ReadGuildChat.ToString());
        }
        int vListCount = vList.Count;
        DataChatMessage vData;
        GameObject vObj;
        ChatItemManager vManager;
        int num = 0;
        while ((--vListCount) > -1) {
            num++;
            // num counts before the null check, so missing messages still use up the 30 slots.
            if (num > limit) {
                break;
            }
            vData = GameProData.Inst()._chatManager.GetChatMessageById(vList[vListCount]);
            if (vData == null) {
                continue;
            }
            if (vData.chatType == DatachatType.ChatMessageType.Hron) {
                vObj = (GameObject)Instantiate(chatItemHorn) as GameObject;
                vObj.SetActive(true);
            } else if (vData.chatPlayerName != GameProData.Inst().player.me.playerName) {
                vObj = (GameObject)Instantiate(chatItemLeft) as GameObject;
            } else {
                vObj = (GameObject)Instantiate(chatItemRight) as GameObject;
            }
            vObj.name = vData.chatId.ToString();
            vObj.transform.parent = scrollView;
            vObj.transform.localScale = Vector3.one;
            vManager = vObj.GetComponent<ChatItemManager>();
            vManager._data = vData;
            chatList.Add(vManager);
        }
        gameObject.SetActive(true);
    }

    void ReSetPlace() {
        int vListCount = chatList.Count;
        int vIndex = -1;
        int vPlace = 0;
        while ((++vIndex) < vListCount) {
            vPlace = vPlace + chatList[vIndex].selfHeight;
            // Each row is placed 10 below its cumulative height. With heights 40 and 50, rows sit
            // at y = 30 and y = 80.
            chatList[vIndex].transform.localPosition = new Vector3(0, vPlace - 10, 0);
        }
        // Moving the panel and setting clipOffset the opposite way keeps the clip area fixed in
        // place. In both branches, position y plus clip y equals -13.
        if (vPlace > scrollView.GetComponent<UIPanel>().height) {
            scrollView.localPosition = new Vector3(0, -188, 0);
            scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 175);
        } else {
            // Example: panel height 300, content 200 gives offset 100, so position y = -98 and
            // clip y = 85, pushing short content toward the top.
            float vOffset = scrollView.GetComponent<UIPanel>().height - vPlace;
            scrollView.localPosition = new Vector3(0, -188 + vOffset - 10, 0);
            scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 175 - vOffset + 10);
        }
    }

    public void ClearShow() {
        int vListCount = chatList.Count;
        while ((--vListCount) > -1) {
            Destroy(chatList[vListCount].gameObject);
        }
        chatList.Clear();
        gameObject.SetActive(false);
    }
}
