/*
 * Broadcasts the fire-change message, carrying true only when the step's des is "0". It does not
 * end the step itself.
 */
using UnityEngine;
using Guide;
using NewRoom;
using Combat.Controller;
using Broadcast;

public class OpenPlayerFireBehaviour : GuideBehaviourBase
{
    public OpenPlayerFireBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<bool>(GUIDE_MSG.GUIDE_FIRE_CHANGE.ToString(), (_data.des == "0"));
    }
}
