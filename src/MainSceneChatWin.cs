/*
 * Shows a compact, rebuild-on-change list of chat messages of one type. Show clears the old rows
 * and creates one row per stored message of the current type. When the chat manager signals a new
 * message, the handler only sets a flag, and Update rebuilds on the next frame. Rows lay
 * themselves out: each one, once sized, sends ReSetPlace upward to this component, which stacks
 * rows by their heights.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainSceneChatWin : MonoBehaviour {

    public Transform scrollView;
    public GameObject chatItem;

    List<MiniChatItemManager> chatList = new List<MiniChatItemManager>();

    DatachatType.ChatMessageType _curType;

    /// <summary>
    /// Set from the chat event and consumed in Update, so several messages arriving in one frame
    /// cause a single rebuild.
    /// </summary>
    bool isRefresh = false;

    // Use this for initialization
    void Start() {
        GameProData.Inst()._chatManager._onGetChatMessage += GetMessageShow;
    }

    /// <summary>
    /// Unsubscribing is required, or the chat manager would keep calling GetMessageShow on a
    /// destroyed component.
    /// </summary>
    void OnDestroy() {
        GameProData.Inst()._chatManager._onGetChatMessage -= GetMessageShow;
    }


    // Update is called once per frame
    void Update() {
        if (isRefresh) {
            if (gameObject.activeSelf) {
                Show(_curType);
            }
            // Cleared even when the window is hidden, so a hidden window does not rebuild by
            // itself later; it shows fresh data only on the next explicit Show.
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
        int vListCount = vList.Count;

        DataChatMessage vData;
        GameObject vObj = null;
        // Walks the id list from last to first, so chatList[0] holds the last id. Ids with no
        // stored message are skipped.
        while ((--vListCount) > -1) {
            vData = GameProData.Inst()._chatManager.GetChatMessageById(vList[vListCount]);
            if (vData == null) {
                continue;
            }
            vObj = (GameObject)Instantiate(chatItem) as GameObject;
            vObj.name = vData.chatId.ToString();
            vObj.transform.parent = scrollView;
            vObj.transform.localScale = Vector3.one;
            MiniChatItemManager vManager = vObj.GetComponent<MiniChatItemManager>();
            vObj.gameObject.SetActive(true);
            vManager._data = vData;
            chatList.Add(vManager);
        }
        gameObject.SetActive(true);
    }

    void ReSetPlace() {
        int vListCount = chatList.Count;
        int vIndex = -1;
        // Starting at 2 and adding each height before placing gives cumulative y values. For
        // heights 30 and 40, the rows land at y = 32 and y = 72.
        int vPlace = 2;
        while ((++vIndex) < vListCount) {
            vPlace = vPlace + chatList[vIndex].selfHeight;
            chatList[vIndex].transform.localPosition = new Vector3(0, vPlace, 0);
        }
    }

    public void ClearShow() {
        int vListCount = chatList.Count;
        while ((--vListCount) > -1) {
            Destroy(chatList[vListCount].gameObject);
        }
        chatList.Clear();
        // Also hides the window; Show turns it back on after filling it.
        gameObject.SetActive(false);
    }
}
