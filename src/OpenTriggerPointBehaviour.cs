/*
 * Broadcasts the trigger-point change message with des parsed as an integer index. A non-numeric
 * des throws before anything is sent.
 */
using UnityEngine;
using Guide;
using NewRoom;
using Combat.Controller;
using Broadcast;

public class OpenTriggerPointBehaviour : GuideBehaviourBase
{
    public OpenTriggerPointBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<int>(GUIDE_MSG.GUIDE_TRIGGER_POINT_CHANGE.ToString(), (int.Parse(_data.des)));
    }
}
