/*
 * Shows one chat conversation passed in by the caller, not the shared chat store. It keeps at most
 * 30 rows, taken from the end of the list, and marks each row as single. Every row starts at x =
 * leftX. ReSetPlace, reached by message from the rows, stacks them vertically by height and aligns
 * the scroll view the same way as the main chat list.
 */
using UnityEngine;
using System.Collections.Generic;

public class SingleMessageViewManager : MonoBehaviour {

    public GameObject ChatItemLeft;
    public GameObject ChatItemRight;
    public Transform scrollView;

    List<ChatItemManager> chatList = new List<ChatItemManager>();

    int leftX = 5;
    int rightX = 2;
    int limit = 30;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public void Show(List<DataChatMessage> vList) {
        Clear();
        int vListCount = vList.Count;
        DataChatMessage vData;
        GameObject vObj;
        ChatItemManager vManager;
        int num = 0;
        while ((--vListCount) > -1) {
            num++;
            // Stops after 30 rows.
            if (num > limit) {
                break;
            }
            vData = vList[vListCount];

            if (vData.chatPlayerName != GameProData.Inst().player.me.playerName) {
                vObj = (GameObject)Instantiate(ChatItemLeft) as GameObject;
            } else {
                vObj = (GameObject)Instantiate(ChatItemLeft) as GameObject;
            }
            
            vObj.transform.parent = scrollView;
            vObj.transform.localScale = new Vector3(1, 1, 1);
            // y is 0 here; the final vertical position comes later from ReSetPlace, which keeps
            // this x.
            vObj.transform.localPosition = new Vector3(leftX, 0, 0);
            vManager = vObj.GetComponent<ChatItemManager>();
            vManager._data = vData;
            vManager._isSingle = true;
            chatList.Add(vManager);
        }
    }

    void ReSetPlace() {
        int vListCount = chatList.Count;
        int vIndex = -1;
        // Starts at -10, so for heights 40 and 50 the rows land at y = 30 and y = 80.
        int vPlace = -10;
        while ((++vIndex) < vListCount) {
            vPlace = vPlace + chatList[vIndex].selfHeight;
            chatList[vIndex].transform.localPosition = new Vector3(chatList[vIndex].transform.localPosition.x, vPlace, 0);
        }
        // Panel position and clip offset change by opposite amounts, so their y values always sum
        // to -188 and the visible area stays put.
        if (vPlace > scrollView.GetComponent<UIPanel>().height) {
            scrollView.localPosition = new Vector3(100, -188, 0);
            scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
        } else {
            // Example: panel height 300 and content 200 give offset 100, so position y = -88 and
            // clip y = -100.
            float vOffset = scrollView.GetComponent<UIPanel>().height - vPlace;
            scrollView.localPosition = new Vector3(100, -188 + vOffset, 0);
            scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, -vOffset);
        }
    }

    /// <summary>
    /// Unlike the other lists, clearing leaves this object active.
    /// </summary>
    public void Clear() {
        int vListCount = chatList.Count;
        while ((--vListCount) > -1) {
            Destroy(chatList[vListCount].gameObject);
        }
        chatList.Clear();
    }
}
