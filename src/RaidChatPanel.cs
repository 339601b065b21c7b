/*
 * Shows the raid room chat in one label. While the panel is enabled it listens for the room chat
 * update broadcast and rebuilds the text from ProxyPlayer.Instance.Chats, naming each sender from
 * the raid player list. Awake builds the first text.
 */
using CSUI.Core;
using System.Collections.Generic;
using UnityEngine;

public class RaidChatPanel : MonoBehaviour {

    public UIScrollView ScrollView;

    public UILabel ChatLbl;
    public int MaxShowLen = 3;

    private void Awake()
    {
        UpdateUI();
    }

    private void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateRoomChat.ToString(), OnSendChatInfo);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateRoomChat.ToString(), OnSendChatInfo);
    }

    private void OnSendChatInfo()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        int i = 0;
        ChatLbl.text = string.Empty;
        // A message whose UserId matches no one in playerDataRaidList is skipped; shown names and
        // contents are wrapped in NGUI colour tags.
        foreach (var item in ProxyPlayer.Instance.Chats)
        {
            PlayerData pd = null;
            List<PlayerData> list = GameProData.Inst().playerDataRaidList;
            foreach (PlayerData p in list)
            {
                if (p.id == item.UserId)
                {
                    pd = p;
                    break;
                }
            }
            if (pd != null)
            {
                ChatLbl.text += string.Format("[02f9d9][{0}]: [-][ffffff]{1}[-]", GameStaticData.GetNormalName(pd.name), item.Content);
                if (i < ProxyPlayer.Instance.Chats.Count - 1)
                {
                    ChatLbl.text += "\n";
                }
                i++;
            }
        }
        // Resets the scroll position only when there are more messages than MaxShowLen (3 by
        // default).
        if (ProxyPlayer.Instance.Chats.Count > MaxShowLen)
            ScrollView.ResetPosition();
    }

    public void Invoke_OpenChatPanel()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinRaidRoomMembersChat);
    }
}
