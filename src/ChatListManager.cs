/*
 * Drives a friend chat window. When isRefreshChatList is set it rebuilds the list of friend names
 * from FriendListManager, and when FriendChatListManager.isRefresh is set it marks the output
 * panel for redraw. Name items reach SeletedChat through SendMessageUpwards; it loads or creates
 * the chat record, points outputManager at it and marks it read. Sending posts the filtered text
 * to the server and appends the raw input locally as a message with chatId -1, then raises the
 * refresh flag so the next Update redraws.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatListManager : BaseWin
{
    public GameObject chatListNameItemPrefab;
    public UIGrid chatNameGrid;

    public GameObject ChatWin;
    public OutputPanelManager outputManager;

    public UIInput MessageInput;
    public GameObject SendMessageButton;

    // Use this for initialization
    void Start()
    {
        inintData();
    }

    // Update is called once per frame
    void Update()
    {
        //聊天有新记录，更新聊天窗口
        if (GameProData.Inst().FriendChatListManager.isRefresh && m_selfTransform.gameObject.activeSelf)
        {
            outputManager.isRefresh = true;
            GameProData.Inst().FriendChatListManager.isRefresh = false;

            checkSomeOneHasNewChat();
        }

        //聊天列表，有新增或者删除
        if (GameProData.Inst().FriendListManager.isRefreshChatList && m_selfTransform.gameObject.activeSelf)
        {
            initObject();
            GameProData.Inst().FriendListManager.isRefreshChatList = false;
        }
    }

    private void inintData()
    { }

    private void initObject()
    {
        List<Transform> listTransform = chatNameGrid.GetChildList();
        int listOldChildCount = listTransform.Count;
        // Walks indexes down from Count-1 to 0 and destroys every existing name item before all
        // friends are added again, so nothing is reused here.
        while (--listOldChildCount > -1)
        {
            Destroy(listTransform[listOldChildCount].gameObject);
        }
        chatNameGrid.enabled = true;

        Dictionary<int, DataFriend> vFriendList = GameProData.Inst().FriendListManager.friendList;
        GameObject friendItemTempObject;
        foreach (DataFriend vData in vFriendList.Values)
        {
            friendItemTempObject = (GameObject)Instantiate(chatListNameItemPrefab);
            friendItemTempObject.transform.parent = chatNameGrid.transform;
            friendItemTempObject.name = vData.friendId.ToString();
            friendItemTempObject.transform.localScale = new Vector3(1, 1, 1);
            updateLabelShow(friendItemTempObject.transform, "Label", vData.friendName);
            chatNameGrid.AddChild(friendItemTempObject.transform);
        }

        // The handler is assigned again on each rebuild; assigning replaces the previous handler
        // rather than adding one, so a click still sends once.
        UIEventListener.Get(SendMessageButton).onClick = OnClickSendMessage;
    }

    private void checkSomeOneHasNewChat()
    {
    }

    private void OnClickSendMessage(GameObject go)
    {
        switch (go.name)
        {
            case "SendMessageButton":
                {
                    if (outputManager._data != null)
                    {
                        new NetSendFriendChat(outputManager._data.id, NameManager.Instance.ShieldDirtyStr(MessageInput.value, "*"));

                        DataFriendChat vChatData = new DataFriendChat();
                        vChatData.id = outputManager._data.id;

                        DataMessage vMsgData = new DataMessage();
                        // -1 marks a locally created message, and SetSomeoneChatHasRead sends no
                        // delete request for entries holding -1.
                        vMsgData.chatId = -1;
                        vMsgData.name = GameProData.Inst().player.me.playerName;
                        vMsgData.msg = MessageInput.value;
                        GameProData.Inst().FriendChatListManager.AddFriendOrRefreshFriendChat(vChatData, vMsgData);
                        GameProData.Inst().FriendChatListManager.isRefresh = true;

                        MessageInput.value = string.Empty;
                    }
                }
                break;
            default:
                break;
        }
    }

    public void CheckLimit()
    {
        int vLimit = 60;
        int vNum = 0;
        // The input is replaced by whatever checkStrLengthLimit returns for the limit of 60, and
        // the vNum filled by that call is shown in front of "/60".
        MessageInput.value = GameStaticData.checkStrLengthLimit(MessageInput.value, vLimit, out vNum);
        updateLabelShow(m_selfTransform, "LimitLabel", string.Format("{0}{1}{2}", LanguageManager.GetText(LanguageKey.ADDFRIENDMANAGER_0), vNum, "/60"));

    }

    private void ChatWithSomeone(DataFriend vData)
    {

    }

    private void SeletedChat(int id)
    {
        // id comes from the clicked item's name, which initObject sets to friendId;
        // GetFriendChatById also merges any saved file messages before the window shows them.
        DataFriendChat vData = GameProData.Inst().FriendChatListManager.GetFriendChatById(id);

        if (vData == null)
        {
            outputManager._data = new DataFriendChat();
            outputManager._data.id = GameProData.Inst().FriendListManager.friendList[id].friendId;
            outputManager._data.name = GameProData.Inst().FriendListManager.friendList[id].friendName;
            outputManager.isRefresh = true;

            updateLabelShow(ChatWin.transform, "ChatTotle", outputManager._data.name);
        }
        else
        {
            outputManager._data = vData;
            outputManager.isRefresh = true;

            updateLabelShow(ChatWin.transform, "ChatTotle", "Chat: " + vData.name);
            // Marking the chat read sends a delete request for each server chatId in the record
            // and removes the id from hasChatNoReadList.
            GameProData.Inst().FriendChatListManager.SetSomeoneChatHasRead(vData.id);
        }

    }
}
