/*
 * Lets the leader pick a new team icon: the selected id arrives by broadcast into _iconId, and the
 * confirm button sends it as a team honor request and then returns to the info panel.
 */
using UnityEngine;
using CSUI.Core;

public class QTeamIconPanel : MonoBehaviour
{
    /// <summary>
    /// 0 until a TQGetCreateTeamPanelSelectIcon broadcast arrives. The listener is added in Start
    /// and removed only in OnDestroy, so once Start has run, selections are recorded even while the
    /// panel is inactive.
    /// </summary>
    private int _iconId;
    public GameObject InfoPanel;

    void Start()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<int>(SeasonTeamPanelMsg.TQGetCreateTeamPanelSelectIcon.ToString(), OnChangeCurId);
    }

    private void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<int>(SeasonTeamPanelMsg.TQGetCreateTeamPanelSelectIcon.ToString(), OnChangeCurId);
    }

    private void OnChangeCurId(int id)
    {
        _iconId = id;
    }

    public void Invoke_ClosePanel()
    {
        InfoPanel.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void Invoke_OpenPanel()
    {
        InfoPanel.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }


    public void Invoke_ConfirmButton()
    {
        ReqQualifyingTeamCreate reqCreateTeam = new ReqQualifyingTeamCreate();
        reqCreateTeam.IconId = _iconId;
        reqCreateTeam.UserId = GameProData.Inst().player.me.playerID;
        reqCreateTeam.TeamName = this.name;
        // The team icon on MyTeamDetailPanel changes only when the QTEAM_UPDATE_ICON reply reports
        // ErrorId 0.
        new NetSendQualifyingTeamHonor(_iconId);

        Invoke_ClosePanel();
    }

}
