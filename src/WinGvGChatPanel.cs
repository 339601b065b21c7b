/*
 * Chat panel for the guild-versus-guild room. The send button filters typed text and sends it
 * through NetSendGVGChat. Chat arriving as a ChatMsg fight event, or passed in through the public
 * methods, gets NGUI colour tags and is appended to textList. Start and OnDestroy add and release
 * the fight-event listener as a pair. Senders of stored chat data are named from GameProData's GvG
 * team list.
 */
using System;
using System.Collections.Generic;
using NewChat.part;
using UnityEngine;

public class WinGvGChatPanel : BaseWin
{
    private const int MAX_COUNT = 10;
    private Transform _tranform;
    public UITextList textList;
    public UIInput input;
    private Dictionary<int, FriendData> _friendList = new Dictionary<int, FriendData>();
    private List<Transform> _friendItemList;
    private List<CallFriendItem> _callFriendList;
    public OnCallBack SendInviteFriendFun;
    public GameObject sendChatBtn;
    
    private void Start()
    {
        _tranform = transform;
        // Keeps the input to a single line.
        input.label.maxLineCount = 1;
        UIEventListener.Get(sendChatBtn).onClick = SendChatOnClick;
        FightEventManager.Instance.AddListener((byte)FightNetEvent.ChatMsg, OnChatByWaitRoom);
    }

    /// <summary>
    /// Hides items from index length to the end; with 5 items and length 3, items 3 and 4 are
    /// hidden. It does nothing while the list is null.
    /// </summary>
    private void SetItemActive(int length)
    {
        if (_friendItemList == null)
        {
            return;
        }

        for (int i = length; i < _friendItemList.Count; i++)
        {
            _friendItemList[i].gameObject.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        FightEventManager.Instance.ReleaseListener((byte)FightNetEvent.ChatMsg, OnChatByWaitRoom);
    }

    private void SendChatOnClick(GameObject gameObj)
    {
        if (GameStaticData.playGag == 0) //禁言,不想改动这个功能，直接判断
        {
            // Text is sent only if it stays non-empty both with spaces removed and with newlines
            // removed. Three spaces or two newlines are dropped, while a space plus a newline is
            // sent. The sent text has dirty words masked with * and NGUI symbols stripped.
            string chatStr = input.value.Replace(" ", string.Empty);
            int length = System.Text.Encoding.UTF8.GetBytes(chatStr).Length;

            string str2 = input.value.Replace("\n", string.Empty);
            int length2 = System.Text.Encoding.UTF8.GetBytes(str2).Length;

            if (length != 0 && length2 != 0)
            {
                //发送聊天
                new NetSendGVGChat(NGUIText.StripSymbols(NameManager.Instance.ShieldDirtyStr(input.value, "*")));
            }
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINGVG_BANNED_TO_POST")); //禁言
        }

        // The input is cleared and deselected on every path, including muted and blank sends.
        input.value = string.Empty;
        input.isSelected = false;
    }

    /// <summary>
    /// Masks dirty words and clears the input. When isServer is true, it reads the local player's
    /// ID and user name from Photon custom properties, sends a ChatMsg event to the server and
    /// prefixes the coloured name. With isServer false the line is shown without a name, and null
    /// or empty text does nothing.
    /// </summary>
    public void OnSendChatInfo(string text, bool isServer = true)
    {
        if (!string.IsNullOrEmpty(text))
        {
            text = NameManager.Instance.ShieldDirtyStr(text, "*");
            input.value = string.Empty;
            input.isSelected = false;
            string idstr = string.Empty;

            if (isServer)
            {
                int playerID = (int)PhotonNetwork.player.customProperties[NormalConstCustom.playerID];
                idstr = (string)PhotonNetwork.player.customProperties[NormalConstCustom.UserName];
                CustomEventManager.SendToServer((byte)FightNetEvent.ChatMsg, playerID, idstr, text);
                idstr = "[00ffe4]" + idstr + "[-]:";
            }

            text = idstr + "[ff8a00]" + text + "[-]";
            textList.Add(text);
        }
    }

    //聊天
    public void OnSendChatInfo()
    {
        // Locks the shared addChatData object while reading it. A sender missing from the GvG team
        // list gives an empty name, so the line is logged instead of shown.
        lock (GameProData.Inst().addChatData)
        {
            ChatData chatData = GameProData.Inst().addChatData;
            string chatName = GetPlayerNameById(chatData.pid);
            if (chatName != string.Empty)
            {
                string chatInfo = "[00ffe4]" + GetPlayerNameById(chatData.pid) + "[-]:[ff8a00]" + chatData.info + "[-]";
                textList.Add(chatInfo);
            }
            else
            {
                UnityEngine.Debug.Log("----------------chat info is error");
            }
        }
    }

    /// <summary>
    /// Linear search for the first team entry with a matching id. It returns an empty string when
    /// the team info is null or nothing matches.
    /// </summary>
    private string GetPlayerNameById(int pid)
    {
        string name = string.Empty;
        PlayerData pl = null;
        if (GameProData.Inst().mGvGTeamInfo != null)
        {
            List<PlayerData> list = GameProData.Inst().mGvGTeamInfo.Listdata;
            for (int i = 0; i < list.Count; i++)
            {
                pl = list[i];
                if (pl.id == pid)
                {
                    name = GameStaticData.GetNormalName(pl.name);
                    break;
                }
            }
        }
        return name;
    }
    
    //刷新聊天信息
    public void UpdateChatList(string chatInfo)
    {
        // The line is appended exactly as given; null or empty input is ignored.
        if (!string.IsNullOrEmpty(chatInfo))
        {
            textList.Add(chatInfo);
        }
    }
    
    public void OnChatByWaitRoom(object[] data)
    {
        //处理聊天信息
        var pid = (int)data[0];
        string name = (string)data[1];
        string chat = (string)data[2];
        string chatInfo = "[00ffe4]" + name + ":[-][ff8a00]" +chat + "[-]";
        textList.Add(chatInfo);      
    }
    
    /// <summary>
    /// Signature for SendInviteFriendFun, which receives a list of FriendData.
    /// </summary>
    public delegate void OnCallBack(List<FriendData> list);
}
