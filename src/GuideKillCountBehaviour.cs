/*
 * A guide step that broadcasts GUIDE_KILL_COUNT with the integer parsed from the config's des
 * text.
 */
using UnityEngine;

public class GuideKillCountBehaviour : GuideBehaviourBase
{
    public GuideKillCountBehaviour(GuideConfig data)
        : base(data)
    {
    }
    public override void OnBehaviour()
    {
        base.OnBehaviour();
        // int.Parse throws if des is not a plain integer.
        Broadcast.BroadcastMsg.Instance.Broadcast<int>(GUIDE_MSG.GUIDE_KILL_COUNT.ToString(), int.Parse(_data.des));
    }
}
