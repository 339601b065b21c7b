/*
 * Qualifying entry window. On Start it fills the personal panel, then listens for create-team
 * results. Invoke_StartQualify creates a create-team request with argument 0. A success broadcast
 * opens the qualifying room HUD, and a failure broadcast reaches an empty handler. Pressing E in
 * any frame creates a leave-team request.
 */
using UnityEngine;
using Broadcast;

public class ManagerExcitingQualifying : BaseWin {

    public WinQualifyingPersonPanel PersonPanel;    //个人信息面板
     
    // Use this for initialization
    void Start ()
    {
        // PersonPanel must be assigned before Start, because RefreshData calls it before any
        // listener is added.
        RefreshData();
        BroadcastMsg.Instance.AddListener(QualifyPanelMsg.CreateQualifyTeamSuccess.ToString(), new Broadcast.Callback(OnCreateQualifyTeamSuccess));
        BroadcastMsg.Instance.AddListener(QualifyPanelMsg.CreateQualifyTeamFailed.ToString(), new Broadcast.Callback(OnCreateQualifyTeamFailed));
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener(QualifyPanelMsg.CreateQualifyTeamSuccess.ToString(), new Broadcast.Callback(OnCreateQualifyTeamSuccess));
        BroadcastMsg.Instance.ReleaseListener(QualifyPanelMsg.CreateQualifyTeamFailed.ToString(), new Broadcast.Callback(OnCreateQualifyTeamFailed));
    }

    void RefreshData()
    {
       
        //pvp统计
        PersonPanel.RefreshPanel(this);
    }    
    //开始循环赛
    public void Invoke_StartQualify()
    {
        NetSendCreateQualifyingTeam send = new NetSendCreateQualifyingTeam(0);
    }

    void OnCreateQualifyTeamSuccess()
    {
        HudManager.Instance.OpenHud(HudType.WinQualifyingRoom, HudLoadType.Loader, true);
    }

    void OnCreateQualifyTeamFailed()
    {
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            new NetSendLeaveQualifyingTeam();
        }
    }
	
}
