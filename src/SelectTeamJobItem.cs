/*
 * Shows one team job as a radio option with a member-count label, and broadcasts its job when
 * picked. The label is refreshed on enable, at Start, and on each UpdateMemberLimitCount
 * broadcast. The listener added in Start is released in OnDestroy.
 */
using UnityEngine;

public class SelectTeamJobItem : MonoBehaviour {
    public TeamJobType JobType;
    public UISprite SelectedRadioBtn;
    public UILabel MemberCount;

    void Start()
    {
        // The manager job shows no member count.
        if (JobType == TeamJobType.TeamManager)
        {
            MemberCount.gameObject.SetActive(false);
        }

        UpdateMemberLimitCount();
        // The same method serves as broadcast handler and direct refresh; the listener is removed
        // in OnDestroy under the same message name.
        Broadcast.BroadcastMsg.Instance.AddListener(WinTeamMsg.UpdateMemberLimitCount.ToString(), UpdateMemberLimitCount);
    }

    void OnEnable()
    {
        // OnEnable runs before Start on first activation, so the label is refreshed there too.
        UpdateMemberLimitCount();
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinTeamMsg.UpdateMemberLimitCount.ToString(), UpdateMemberLimitCount);
    }

    public void Select()
    {
        // Listeners receive this item's job type; the item does not toggle its own radio, and
        // ShowSelect does that.
        Broadcast.BroadcastMsg.Instance.Broadcast<TeamJobType>(AppointPanelMsg.AppointJobSelect.ToString(), JobType);
    }

    public void ShowSelect(bool bActive)
    {
        SelectedRadioBtn.gameObject.SetActive(bActive);
    }

    public void UpdateMemberLimitCount()
    {
        int count = ProxyGuild.Instance.GetMyTeamJobCount(JobType);
        int max = ProxyGuild.Instance.GetMyTeamJobCount(JobType);
        MemberCount.text = " ";
    }
}
