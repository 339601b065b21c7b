/*
 * Bottom panel of the qualifying window that shows the player's stage statistics: games played,
 * wins, win rate, head count, kills and kill-death ratio. It refreshes on Init, and, while
 * enabled, whenever a qualifying score-data or game-data broadcast arrives. These listeners are
 * registered on top of the base class's HUD listeners. Invoke_StartFight sends a team creation
 * request for the mode selected in the season info panel.
 */
using Broadcast;
using CSUI.Core;
using UnityEngine;

public class QualifyingBottomPanel : QualifyingBottomPanelBase
{
    public UILabel AllGamesCountLbl;
    public UILabel WinCountLbl;
    public UILabel WinRateLbl;
    public UILabel HeadCountLbl;
    public UILabel KillCountLbl;
    public UILabel KillDeadRateLbl;

    public override void Init(WinQualifying manager)
    {
        base.Init(manager);
        UpdateUI();

        // Relabels this button only if it exists at this path; a missing path is skipped.
        Transform tran = this.transform.Find("Root/LeftPanel/SwapServerRoot/SelfServerBtn/Label");
        if (tran != null)
            tran.GetComponent<UILabel>().text = "DOUBLE PLAYER";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Added in OnEnable and released in OnDisable, so a disabled panel does not react to
        // updates.
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingScoreData.ToString(), UpdateUI);
        BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString(), UpdateUI);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingScoreData.ToString(), UpdateUI);
        BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingGameData.ToString(), UpdateUI);
    }

    public void Invoke_StartFight()
    {
        new NetSendCreateQualifyingTeam(this._manager.QualifyingSeasonInfoPanel.QualifyingModesPanel.Data.id);
    }

    public void UpdateUI()
    {
        MsgQualifyingScoreData scoreData = ProxyQualifying.Instance.QualifyingScoreData;

        // Until score data arrives, the labels keep whatever text they had.
        if (scoreData == null)
        {
            return;
        }

        AllGamesCountLbl.text = ProxyQualifying.Instance.GetCurStageGameCount().ToString();
        WinCountLbl.text = scoreData.WinCount.ToString();

        // For example, 7 wins in 12 games gives 7/12*100 = 58.33, truncated to "58%". A zero game
        // count avoids the division, and a DataEnable other than 1 shows "0%".
        if (ProxyQualifying.Instance.GetCurStageGameCount() != 0 && ProxyQualifying.Instance.QualifyingScoreData.DataEnable == 1)
        {
            WinRateLbl.text = ((int)((float)scoreData.WinCount / ProxyQualifying.Instance.GetCurStageGameCount() * 100)).ToString() + "%";
        }
        else
        {
            WinRateLbl.text = "0%";
        }

        HeadCountLbl.text = scoreData.HeadCount.ToString();
        KillCountLbl.text = scoreData.KillCount.ToString();

        if (ProxyQualifying.Instance.QualifyingScoreData.DataEnable == 1)
            KillDeadRateLbl.text = System.Math.Round((float)(scoreData.KDValue / 100.0f), 2).ToString();
        else
            KillDeadRateLbl.text = "0";

        UpdateGunPanelStateDisplay();
    }
}
