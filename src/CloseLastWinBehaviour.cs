/*
 * Hides the window recorded in lastOpenWin, such as the one ControllerGuideBehaviour opens, and
 * then ends the part or step. As in ChangeShootBehaviour, an advanced guide scene ends the part by
 * broadcast and a plain guide scene ends the step.
 */
using Broadcast;
using CSUI.Core;
using UnityEngine;


public class CloseLastWinBehaviour : GuideBehaviourBase
{
    public CloseLastWinBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        if (GuideManager.Inst.lastOpenWin != HudType.WindowID_Invaild)
        {
            UIManager.GetInstance().HideWindow(GuideManager.Inst.lastOpenWin);
            // Resetting to invalid makes a second run skip the hide call.
            GuideManager.Inst.lastOpenWin = HudType.WindowID_Invaild;
        }

        if (GuideManager.Inst.IsAdvancedGuideScene())
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        }
        else if (GuideManager.Inst.IsGuideScene())
        {
            GuideManager.Inst.RunStepEnd();
        }
    }
}
