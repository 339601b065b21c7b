/*
 * Shows the team chat in a single label, rebuilt in full from ProxyQualifyingTeam.Instance.Chats
 * on Awake and on every TQUpdateRoomChat broadcast while the panel is enabled.
 * Invoke_OpenChatPanel opens the full chat window, but only for a player who is in a team.
 */
using UnityEngine;
using Broadcast;

public class TeamQualifyingChatPanel : MonoBehaviour
{
    public UIScrollView ScrollView;
    public UILabel ChatLbl;
    public int MaxShowLen = 3;

    void Awake()
    {
        UpdateUI();
    }

    void OnEnable()
    {
        BroadcastMsg.Instance.AddListener(TQMsg.TQUpdateRoomChat.ToString(), OnSendChatInfo);
    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(TQMsg.TQUpdateRoomChat.ToString(), OnSendChatInfo);
    }

    void OnSendChatInfo()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        int i = 0;
        ChatLbl.text = string.Empty;
        // Each message whose sender is found among the team members adds a "[name]: content" line.
        // Messages from users not in the team are skipped.
        foreach (MsgReceiveTeamQualifyingChatTeam chatInfo in ProxyQualifyingTeam.Instance.Chats)
        {
            QualifyTeamMemberData memberData = ProxyQualifyingTeam.Instance.FindTeamMemberData(chatInfo.UserId);
            if (memberData != null)
            {
                ChatLbl.text += string.Format("[02f9d9][{0}]: [-][ffffff]{1}[-]", GameStaticData.GetNormalName(memberData.MemberName), chatInfo.Content);

                // A newline follows each line unless i reaches Chats.Count - 1. Note that i counts
                // only the messages actually shown.
                if (i < ProxyQualifyingTeam.Instance.Chats.Count - 1)
                {
                    ChatLbl.text += "\n";
                }

                ++i;
            }
        }

        // The scroll view is reset only when there are more messages than MaxShowLen, which is 3
        // by default.
        if (ProxyQualifyingTeam.Instance.Chats.Count > MaxShowLen)
        {
            ScrollView.ResetPosition();
        }
    }

    public void Invoke_OpenChatPanel()
    {
        if (ProxyQualifyingTeam.Instance.TeamData == null)
        {
            return;
        }
        HudManager.Instance.OpenHud(HudType.WinTeamRoomMembersChat, HudLoadType.Loader, true, false);
    }
}
