/*
 * Shows the qualifying room chat history in one label, rebuilt in full on Awake and whenever the
 * room chat broadcast arrives while the panel is enabled. Invoke_OpenChatPanel opens the room
 * members chat HUD.
 */
using Broadcast;
using UnityEngine;

public class QualifyingChatPanel : MonoBehaviour
{
    public UIScrollView ScrollView;
    public UILabel ChatLbl;

    public int MaxShowLen = 3;

    void Awake()
    {
        UpdateUI();
    }

    private void OnEnable()
    {
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyRoomChat.ToString(), OnSendChatInfo);
    }

    private void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyRoomChat.ToString(), OnSendChatInfo);
    }

    private void OnSendChatInfo()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        // The counter adds a newline between entries but none after the last, so three chats give
        // two newlines.
        int index = 0;
        ChatLbl.text = string.Empty;
        foreach (var item in ProxyQualifying.Instance.Chats)
        {
            // NGUI color tags: the name is in one color and the message in white, and each [-]
            // closes a color.
            ChatLbl.text += string.Format("[02f9d9][{0}]: [-][ffffff]{1}[-]",GameStaticData.GetNormalName(item.MemberData.PlayerName), item.ChatMsg);

            if (index < ProxyQualifying.Instance.Chats.Count - 1)
            {
                ChatLbl.text += "\n";
            }
            index++;
        }

        // The scroll position is reset only when there are more chats than MaxShowLen, for example
        // 4 chats with the default of 3.
        if (ProxyQualifying.Instance.Chats.Count > MaxShowLen)
        {
            ScrollView.ResetPosition();
        }
    }

    public void Invoke_OpenChatPanel()
    {
        HudManager.Instance.OpenHud(HudType.WinRoomMembersChat, HudLoadType.Loader, true, false);
    }
}
