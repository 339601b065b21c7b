using System.Collections.Generic;
using UnityEngine;
using UIFight.Part;

/// <summary>
/// Result report of a finished fight in the mode HUDs: the result list of UIFightBattleResult plus
/// the reward list, and report/kick of a player picked from the list (ReportItem, RewardItem).
/// </summary>
public class UIFightBatlleReport : UIFightBattleResult
{
    private static UIFightBatlleReport mInst;
    public static UIFightBatlleReport Inst { get { return mInst; } }

    [System.NonSerialized]
    public UIFightBattleResultReward mUIFightBattleResultReward;

    public override void Init()
    {
        mInst = this;
        base.Init();
    }

    void OnDestroy()
    {
        if (mInst == this)
        {
            mInst = null;
        }
    }

    public override void ShowServerFightResult(object[] gameOverInfo, Callback onCloseWin)
    {
        base.ShowServerFightResult(gameOverInfo, onCloseWin);
        ShowReward(GameProData.Inst().rewardPropDatalist);
    }

    /// <summary>
    /// Shows the rewards of the fight beside the result (the PVE report's totals); the win/lost part lists them itself
    /// once the fight's reward arrives (showWinLost), so they are not added to it here a second time.
    /// </summary>
    protected virtual void ShowReward(List<RewardPropData> rewardPropDatalist)
    {
    }

    /// <summary>
    /// Report (WinReportType.Report) or vote-kick (WinReportType.Kicking) the given player.
    /// </summary>
    public void WinReport(string vType, DataFightInfo info)
    {
        _curClickData = info;
        if (vType == WinReportType.Kicking.ToString())
        {
            YButton(EJoyBtnAct.Click);
        }
        else if (vType == WinReportType.Report.ToString())
        {
            XButton(EJoyBtnAct.Click);
        }
    }

    public static new GameObject Load(GameObject root)
    {
        GameObject ui = Resources.Load("Hud/UIFightComponent/UIFightBattleResult/UIFightBatlleReport", typeof(GameObject)) as GameObject;
        ui = Object.Instantiate(ui) as GameObject;
        ui.transform.parent = root.transform;
        ExpandTools.Reset(ui.transform);
        return ui;
    }
}
