/*
 * Shows the team-qualifying season panel and switches between a team-creation view and a has-team
 * view based on ProxyQualifyingTeam.Instance.PlayerTeamId. While the object is enabled it listens
 * for four broadcast messages: game-data updates, week-honor updates, team created and team
 * disbanded. UpdateUI reads the proxy's TQData and TeamData on each call. It fills in the rest
 * marker, the morning and afternoon time windows and the season-end label, and it calls
 * base.UpdateUI only once a rank tier has been set from the team's score.
 */
using CSUI.Core;
using UnityEngine;

public class QualifyingSeasonTeamPanel : QualifyingSeasonBasePanel
{
    private MsgTeamQualifyingGameData _gameData;
    public QualifyingTeamInitPanel TeamInitPanel;
    public GameObject HaveTeamPanel;
    private Tseasontime _seasonTimeData;

    /// <summary>
    /// After base setup, a PlayerTeamId of 0 or less shows the creation view and any positive id
    /// shows the team view. The null check on TeamInitPanel guards ShowPanel, which dereferences
    /// that field.
    /// </summary>
    public override void Init(WinQualifying manager)
    {
        base.Init(manager);

        if (TeamInitPanel != null)
        {
            if (ProxyQualifyingTeam.Instance.PlayerTeamId <= 0)
            {
                ShowPanel(false);
            }
            else
            {
                ShowPanel(true);
            }
        }
    }

    void Start()
    {

    }

    /// <summary>
    /// Each listener added here is released with the same key and handler in OnDisable, so a
    /// disabled panel gets no updates.
    /// </summary>
    protected override void OnEnable()
    {
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifingWeekHonorData.ToString(), UpdateHonorUI);
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), OnCreateTeamSuccess);
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString(), OnDisbandTeamSuccess);
    }

    protected override void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifingWeekHonorData.ToString(), UpdateHonorUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), OnCreateTeamSuccess);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQDismissTeamSuc.ToString(), OnDisbandTeamSuccess);
    }

    /// <summary>
    /// Returns without changes when TQData is null. It also returns before base.UpdateUI when there
    /// is no TeamData or when SetDuanData rejects the score, so the base part refreshes only for a
    /// team with a usable score.
    /// </summary>
    public override void UpdateUI()
    {
        _gameData = ProxyQualifyingTeam.Instance.TQData;
        if (_gameData == null)
        {
            return;
        }

  	    int score = 0;

        if (_gameData.GoingState == 0)//休赛期 
        {
            RestSprite.gameObject.SetActive(true);
        }
        else
        {
            RestSprite.gameObject.SetActive(false);
        }

        // The morning label is hidden only when all four morning fields are 0. Its text is still
        // written below either way.
        if (_gameData.MorningStartHour == 0 &&
        _gameData.MorningEndHour == 0 &&
        _gameData.MorningStartMinute == 0 &&
        _gameData.MorningEndMinute == 0)
        {
            SeasonMorningGoingTimes.gameObject.SetActive(false);
        }

        else
        {
            SeasonMorningGoingTimes.gameObject.SetActive(true);
        }

        if (_gameData.AfternoonStartHour == 0 &&
        _gameData.AfternoonEndHour == 0 &&
        _gameData.AfternoonStartMinute == 0 &&
        _gameData.AfternoonEndMinute == 0)
        {
            SeasonAfternoonGoingTimes.gameObject.SetActive(false);

        }

        else
        {
            SeasonAfternoonGoingTimes.gameObject.SetActive(true);
        }

        // Single-digit values get a leading zero: start 9:05 and end 12:30 give "09:05 - 12:30".
        string morningTime = _gameData.MorningStartHour < 10 ?
              "0" + _gameData.MorningStartHour.ToString() : _gameData.MorningStartHour.ToString();
        morningTime += ":" + (_gameData.MorningStartMinute < 10 ?
            "0" + _gameData.MorningStartMinute.ToString() :
            _gameData.MorningStartMinute.ToString());

        string morningFinishedTime = _gameData.MorningEndHour < 10 ?
            "0" + _gameData.MorningEndHour.ToString() : _gameData.MorningEndHour.ToString();
        morningFinishedTime += ":" + (_gameData.MorningEndMinute < 10 ?
            "0" + _gameData.MorningEndMinute.ToString() :
            _gameData.MorningEndMinute.ToString());
        SeasonMorningGoingTimes.text = morningTime + " - " + morningFinishedTime;

        string afternoonTime = _gameData.AfternoonStartHour < 10 ?
              "0" + _gameData.AfternoonStartHour.ToString() : _gameData.AfternoonStartHour.ToString();
        afternoonTime += ":" + (_gameData.AfternoonStartMinute < 10 ?
            "0" + _gameData.AfternoonStartMinute.ToString() :
            _gameData.AfternoonStartMinute.ToString());

        string afternoonFinishedTime = _gameData.AfternoonEndHour < 10 ?
              "0" + _gameData.AfternoonEndHour.ToString() : _gameData.AfternoonEndHour.ToString();
        afternoonFinishedTime += ":" + (_gameData.AfternoonEndMinute < 10 ?
            "0" + _gameData.AfternoonEndMinute.ToString() :
            _gameData.AfternoonEndMinute.ToString());
        SeasonAfternoonGoingTimes.text = afternoonTime + " - " + afternoonFinishedTime;

        // The season row only decides whether the end label is written. The text itself comes from
        // _gameData.SeasonTime, and the label is left as it was when the row is missing.
        _seasonTimeData = XmlsManager.Inst.tseasontime.GetDataById(_gameData.SeasonId);
        if (_seasonTimeData != null)
        {
            SeasonEndDataLbl.text = _gameData.SeasonTime;
        }

        // The team's QualifyingScore sets the rank tier through SetDuanData.
        if (ProxyQualifyingTeam.Instance.TeamData != null)
        {
            score = ProxyQualifyingTeam.Instance.TeamData.QualifyingScore;

            if (!SetDuanData(score))
            {
                return;
            }
        }
        else
        {
            return;
        }

        base.UpdateUI();
    }

    public override void Invoke_OpenQuestionPanel()
    {
        base.Invoke_OpenQuestionPanel();
    }

    /// <summary>
    /// Switches to the team view and redraws from current proxy data, then closes the team-creation
    /// window.
    /// </summary>
    private void OnCreateTeamSuccess()
    {
        ShowPanel(true);
        UpdateUI();

        HudManager.Instance.CloseHud(HudType.WinCreateQualifyingTeam, true, false, false);
    }

    /// <summary>
    /// Always returns to the creation view. The background texture path is set on the UIManager and
    /// also stored in the window data, but only when the proxy no longer holds a team id.
    /// </summary>
    private void OnDisbandTeamSuccess()
    {
        ShowPanel(false);

        if (ProxyQualifyingTeam.Instance.PlayerTeamId <= 0)
        {
            UIManager.GetInstance().SetUITxuBG("Txus/UITexs/modes_QuaTeam");
            WinQualifyingRoot.Inst.windowData.TxbgName = "Txus/UITexs/modes_QuaTeam";
        }
    }

    /// <summary>
    /// The two views are mutually exclusive: true shows HaveTeamPanel, false shows TeamInitPanel.
    /// </summary>
    public void ShowPanel(bool bHaveTeam)
    {
        TeamInitPanel.gameObject.SetActive(!bHaveTeam);
        HaveTeamPanel.gameObject.SetActive(bHaveTeam);
    }
}
