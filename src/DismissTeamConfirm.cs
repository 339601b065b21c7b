/*
 * Confirmation step for disbanding a qualifying team. Close swaps back to the team manager panel.
 * Submit goes ahead only for a lone team leader; otherwise it queues a notice and leaves this
 * panel open.
 */
using Broadcast;
using UnityEngine;

public class DismissTeamConfirm : MonoBehaviour
{
    public GameObject TeamQManagerPanel;

	void Start () {
	
	}

    public void Invoke_Close()
    {
        TeamQManagerPanel.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void Invoke_Submit()
    {
        // Allowed only when the team holds exactly one member and that member is the leader.
        if (
            ProxyQualifyingTeam.Instance.TeamData.PersonDatas.Count == 1 &&
            ProxyQualifyingTeam.Instance.IsTeamLeader(ProxyQualifyingTeam.Instance.TeamData.PersonDatas[0].PlayerId))
        {
            NetSendDisbandQualifyingTeam send = new NetSendDisbandQualifyingTeam();
            TeamQManagerPanel.SetActive(true);
            // The manager panel's parent must carry a WinTeamQManager component, which is closed
            // here.
            TeamQManagerPanel.transform.parent.GetComponent<WinTeamQManager>().Close();
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINQUALIFYING_DISBAND_TEAM_OTHER_PLAYER));
            return;
        }
    }
}
