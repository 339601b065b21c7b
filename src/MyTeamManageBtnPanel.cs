/*
 * Shows exactly one of three team buttons depending on the local player's role. A captain of a
 * team with more than one member gets swap, a captain alone gets delete, and anyone else gets
 * exit. The choice is recomputed on enable and whenever member data is broadcast.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyTeamManageBtnPanel : MonoBehaviour {

    public GameObject SwapTeamBtn;
    public GameObject ExitTeamBtn;
    public GameObject DeleteTeamBtn;

    void Start()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<List<MsgTeamMemberData>>(WinTeamMsg.UpdateMyTeamMembers.ToString(), OnChangeBtn);
        Broadcast.BroadcastMsg.Instance.AddListener<MsgTeamMemberData>(WinTeamMsg.UpdateMyMemberData.ToString(), OnChangeBtn);
    }

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<List<MsgTeamMemberData>>(WinTeamMsg.UpdateMyTeamMembers.ToString(), OnChangeBtn);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgTeamMemberData>(WinTeamMsg.UpdateMyMemberData.ToString(), OnChangeBtn);
    }


    void OnEnable() 
    {
        OnChangeBtn();
    }

    /// <summary>
    /// Both broadcast overloads ignore their argument and recompute from the proxy's current data.
    /// </summary>
    void OnChangeBtn(List<MsgTeamMemberData> datas)
    {
        OnChangeBtn();
    }

    void OnChangeBtn(MsgTeamMemberData data)
    {
        OnChangeBtn();
    }

    void OnChangeBtn()
    {
        MsgTeamMemberData user = ProxyGuild.Instance.GetGuildMemberData(GameProData.Inst().player.me.playerID);
        // With no member data for the local player, the role defaults to NormalMan, which shows
        // only the exit button.
        TeamJobType job = TeamJobType.NormalMan;
        if (null != user)
        {
            job = (TeamJobType)user.JobId;
        }
        if (job == TeamJobType.Captain)
        {
            int count = ProxyGuild.Instance.MyTeamMemberDatas.Count;
            if (count > 1)
            {
                SwapTeamBtn.SetActive(true);
                ExitTeamBtn.SetActive(false);
                DeleteTeamBtn.SetActive(false);
            }
            else
            {
                SwapTeamBtn.SetActive(false);
                ExitTeamBtn.SetActive(false);
                DeleteTeamBtn.SetActive(true);
            }
        }
        else
        {
            SwapTeamBtn.SetActive(false);
            ExitTeamBtn.SetActive(true);
            DeleteTeamBtn.SetActive(false);
        }
    }
}
