/*
 * Lifts the HUD open ban, then shows the plot-talk guide window; the step is not ended here.
 */
using CSUI.Core;
using UnityEngine;

/// <summary>
/// 说话
/// </summary>
public class PlotTalkBehaviour : GuideBehaviourBase
{
    GameFightUiManager _uiManager;
    public PlotTalkBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        HudManager.Instance.BanOpenHud = false;
        UIManager.GetInstance().ShowWindow(HudType.winGuideTalkByPlot);
    }
}
