/*
 * Broadcasts the move-change message, carrying true for des "0" and false otherwise. It does not
 * end the step itself.
 */
using UnityEngine;
using Guide;
using NewRoom;
using Combat.Controller;
using Broadcast;

public class OpenPlayerMoveBehaviour : GuideBehaviourBase
{
    public OpenPlayerMoveBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<bool>(GUIDE_MSG.GUIDE_MOVE_CHANGE.ToString(), (_data.des == "0"));
    }
}
