/*
 * Broadcasts GUIDE_TRIGGER_POINT_CHANGE with -1 as its argument and does not end the guide step
 * itself.
 */
using Broadcast;
using UnityEngine;

public class ArriveTriggerPointBehaviour : GuideBehaviourBase
{
    public ArriveTriggerPointBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_TRIGGER_POINT_CHANGE.ToString(),-1);
    }
}
