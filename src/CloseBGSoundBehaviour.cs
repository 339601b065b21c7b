/*
 * Broadcasts GUIDE_CLOSE_BG_SOUND with des parsed as a float, then ends the step; float.Parse uses
 * the current culture.
 */
using Broadcast;
using UnityEngine;

public class CloseBGSoundBehaviour : GuideBehaviourBase
{
    public CloseBGSoundBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_CLOSE_BG_SOUND.ToString(), float.Parse(_data.des));
        GuideManager.Inst.RunStepEnd();
    }
}
