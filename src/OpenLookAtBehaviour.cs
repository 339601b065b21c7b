/*
 * Broadcasts the look-control change message, carrying true when the step's des is "0" and false
 * for any other value.
 */
using UnityEngine;
using Guide;
using NewRoom;
using Combat.Controller;
using Broadcast;

public class OpenLookAtBehaviour : GuideBehaviourBase
{
    public OpenLookAtBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<bool>(GUIDE_MSG.GUIDE_LOOKAT_CHANGE.ToString(), (_data.des == "0"));
    }
}
