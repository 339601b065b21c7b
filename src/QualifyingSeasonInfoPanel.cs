/*
 * Season page for the player's own rank. It reads the season data and stage score from
 * ProxyQualifying and fills the rank fields through SetDuanData. It then sets the rest marker, the
 * morning and afternoon play windows and the season end label, and finishes with the base
 * UpdateUI. While the panel is enabled, it redraws whenever the game data or weekly honor
 * broadcasts fire.
 */
using Broadcast;
using UnityEngine;


public class QualifyingSeasonInfoPanel : QualifyingSeasonBasePanel
{
    private MsgQualifyingGameData _gameData;
    private Seasontime _SeasonTimeData;
    public override void Init(WinQualifying manager)
    {
        base.Init(manager);
    }

    protected override void OnEnable()
    {
        // Listeners exist only while the panel is enabled; OnDisable must release the same message
        // and handler pairs so a disabled panel gets no updates.
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString(), UpdateUI);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifingWeekHonorData.ToString(), UpdateHonorUI);
    }

    protected override void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString(), UpdateUI);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifingWeekHonorData.ToString(), UpdateHonorUI);
    }

    public override void UpdateUI()
    {
        _gameData = ProxyQualifying.Instance.MsgQualifyingGameData;
        // Without season data, or with a score that maps to no rank, the panel keeps whatever it
        // showed before.
        if (_gameData == null)
            return;

        int score = ProxyQualifying.Instance.GetCurStageScore();
        if (!SetDuanData(score))
            return;

        MsgQualifyingScoreData qualifyingScoreData = ProxyQualifying.Instance.QualifyingScoreData;
        if (qualifyingScoreData != null)
        {
            // DataEnable 0 overrides the rank text SetDuanData just wrote with a red
            // not-yet-ranked note and blank rank labels.
            if (qualifyingScoreData.DataEnable == 0)
            {
                DesLab.text = LanguageManager.GetText("WINQUALIFYING_RANK_NOTYET");
                DesLab.color = Color.red;

                CurDuanScoreLbl.text = string.Empty;
                CurDuanNameLbl.text = string.Empty;
                NextDuanScoreLbl.text = string.Empty;
                NextDuanNameLbl.text = string.Empty;
            }

        }

        if (_gameData.GoingState == 0)
        {
            RestSprite.gameObject.SetActive(true);
        }
        else
        {
            RestSprite.gameObject.SetActive(false);
        }

        // A window whose four hour and minute fields are all zero counts as absent and its label
        // is hidden, though the text below is still written.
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

        // Each part is padded to two digits: hour 9 and minute 5 give "09:05", while hour 14 and
        // minute 30 give "14:30".
        string startTime = (_gameData.MorningStartHour < 10 ? "0" + _gameData.MorningStartHour.ToString() : _gameData.MorningStartHour.ToString()) + ":" +
                (_gameData.MorningStartMinute < 10 ? "0" + _gameData.MorningStartMinute.ToString() : _gameData.MorningStartMinute.ToString());
        string endTime = (_gameData.MorningEndHour < 10 ? "0" + _gameData.MorningEndHour.ToString() : _gameData.MorningEndHour.ToString()) + ":" +
            (_gameData.MorningEndMinute < 10 ? "0" + _gameData.MorningEndMinute.ToString() : _gameData.MorningEndMinute.ToString());

        SeasonMorningGoingTimes.text = startTime + " - " + endTime;

        string startTime2 = (_gameData.AfternoonStartHour < 10 ? "0" + _gameData.AfternoonStartHour.ToString() : _gameData.AfternoonStartHour.ToString()) + ":" +
            (_gameData.AfternoonStartMinute < 10 ? "0" + _gameData.AfternoonStartMinute.ToString() : _gameData.AfternoonStartMinute.ToString());
        string endTime2 = (_gameData.AfternoonEndHour < 10 ? "0" + _gameData.AfternoonEndHour.ToString() : _gameData.AfternoonEndHour.ToString()) + ":" +
            (_gameData.AfternoonEndMinute < 10 ? "0" + _gameData.AfternoonEndMinute.ToString() : _gameData.AfternoonEndMinute.ToString());

        SeasonAfternoonGoingTimes.text = startTime2 + " - " + endTime2;


        _SeasonTimeData = XmlsManager.Inst.seasontime.GetDataById(_gameData.SeasonId);

        // The seasontime entry only decides whether the label is set; the text itself comes from
        // the game data's SeasonTime string.
        if (_SeasonTimeData != null)
        {
            SeasonEndDataLbl.text = _gameData.SeasonTime;
        }

        // Runs last so the rank visuals use the _duanData and _nextDuanData that SetDuanData just
        // set.
        base.UpdateUI();
    }

    public override void Invoke_OpenQuestionPanel()
    {

        base.Invoke_OpenQuestionPanel();
    }
}
