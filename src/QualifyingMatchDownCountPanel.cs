/*
 * Ready-countdown panel. Each frame it shows ProxyQualifying's QualifyingReadyTiming in whole
 * seconds. Its cancel action sends either a cancel-match or a leave-team message, depending on the
 * local player's team role.
 */
using UnityEngine;

using CSUI.Core;

public class QualifyingMatchDownCountPanel : MonoBehaviour
{
    private WinQualifyingMatchingPanel _manager;

    public UILabel TimingLbl;

    public void Init(WinQualifyingMatchingPanel manager)
    {
        _manager = manager;
    }

    void Update()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        // The cast truncates, e.g. 4.9 shows as 4.
        TimingLbl.text = ((int)ProxyQualifying.Instance.QualifyingReadyTiming).ToString();
    }

    public void Invoke_CancelMatch()
    {

        // With no team member data there is nothing to cancel, so no message is sent.
        if (ProxyQualifying.Instance.MsgTeamMemberList == null || ProxyQualifying.Instance.MsgTeamMemberList.Count == 0)
            return;
        var data = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
        if (data == null)
            return;
        // A Master value of 1 cancels the whole match; any other value only leaves the team.
        if (data.QualifyMemberData.Master == 1)
        {
            new NetSendQualifyingCancleMatch();
        }
        else
        {
            new NetSendLeaveQualifyingTeam();
        }
    }
}
