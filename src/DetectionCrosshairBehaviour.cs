/*
 * Sets the guide message manager's isCrosshairChnageColor flag to true and leaves the step open.
 */
using UnityEngine;

public class DetectionCrosshairBehaviour : GuideBehaviourBase
{
    public DetectionCrosshairBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        GuideManager.Inst.GuideMsgManager.isCrosshairChnageColor = true;
    }
}
