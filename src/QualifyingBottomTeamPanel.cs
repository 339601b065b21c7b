/*
 * Bottom bar of the team qualifying screen. The fight-team button is visible only while the player
 * has a team: this is read from TeamData at Init and then tracked from team-created and
 * team-dismissed broadcasts. Invoke_FightTeamPanel, also triggered by a QTEAM_FIGHTTEAM message,
 * opens the team manager window when the player has a team id.
 */
using UnityEngine;
using CSUI.Core;

public class QualifyingBottomTeamPanel : QualifyingBottomPanelBase
{


//--------------
    #region Field

    #endregion

//-------------
    #region UI Field

    public GameObject StartFightBtn;

    public GameObject FightTeamBtn;

    #endregion

//------------
    #region Init
    public override void Init(WinQualifying manager)
    {
        _manager = manager;
        if (ProxyQualifyingTeam.Instance.TeamData != null)
        {
            ShowLogic(); 
        }
        else 
        {
            HideBtnLogic();
        }

        // The path is looked up under this object; if that child is missing, the label is left
        // alone.
        Transform swapServerBtnCopy = transform.Find("Root/LeftPanel/SwapServerRoot/SelfServerBtn/Label");
        if (swapServerBtnCopy != null)
        {
            swapServerBtnCopy.GetComponent<UILabel>().text = "DOUBLE PLAYER";
        }
    }


    protected override void OnEnable()
    {
        // Base handlers are called first. The three broadcast listeners here exist only while the
        // component is enabled, so a team created or dismissed while it is disabled is reflected
        // only when Init runs again.
        base.OnEnable();
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), ShowLogic);
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString(), HideBtnLogic);

        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)(MsgDefine.QTEAM_FIGHTTEAM)).ToString(), OnFightTeamPanel);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), ShowLogic);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString(), HideBtnLogic);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)(MsgDefine.QTEAM_FIGHTTEAM)).ToString(), OnFightTeamPanel);
    }

    #endregion

//--------------------
    #region function

    private void OnFightTeamPanel(MsgBase msg)
    {
        Invoke_FightTeamPanel();
    }

    public void Invoke_FightTeamPanel()
    {
        // A team id of 0 or below means no team, so the call does nothing; otherwise the
        // create-team window is hidden before the manager window is shown under the qualifying
        // root.
        if (ProxyQualifyingTeam.Instance.PlayerTeamId <= 0)
        {
            return;
        }
        UIManager.GetInstance().HideWindow(HudType.WinCreateQualifyingTeam);
        UIManager.GetInstance().ShowWindow(HudType.WinTeamQManager, HudType.WinQulifyingRoot);
    }


    /// <summary>
    /// ShowLogic and HideBtnLogic differ only in the fight-team button's visibility; both reset the
    /// start button's text and background colour.
    /// </summary>
    private void ShowLogic()
    {
        FightTeamBtn.SetActive(true);
        StartFightBtn.GetComponent<QualifyingStartFightBtnBase>().BtnLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_BATTLE");//战斗开始
        StartFightBtn.transform.FindChild("bg").GetComponent<UISprite>().color = Color.white;        

    }

    private void HideBtnLogic()
    {
        FightTeamBtn.SetActive(false);
        StartFightBtn.GetComponent<QualifyingStartFightBtnBase>().BtnLbl.text = LanguageManager.GetText("WINGVG_BTN_STATE_BATTLE");//战斗开始
        StartFightBtn.transform.FindChild("bg").GetComponent<UISprite>().color = Color.white;
    }

    #endregion
}
