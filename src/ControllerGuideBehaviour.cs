/*
 * If GTool.JudgeMemory() is true, ends the step at once. Otherwise it hides the pvp guide UI root,
 * opens winGuideStepInfo and stores it in lastOpenWin, so CloseLastWinBehaviour can hide it later.
 */
using CSUI.Core;
using UnityEngine;

public class ControllerGuideBehaviour : GuideBehaviourBase
{
    public ControllerGuideBehaviour(GuideConfig data)
        : base(data)
    {
    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        if (GTool.JudgeMemory())
        {
            GuideManager.Inst.RunStepEnd();
        }
        else
        {
            if (PhotonTool.pvp != null)
                PhotonTool.pvp.guide.HideUIRoot();
            HudType winType = HudType.winGuideStepInfo;
            GuideManager.Inst.lastOpenWin = winType;
            UIManager.GetInstance().ShowWindow(winType);
        }
    }
}
