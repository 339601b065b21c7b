/*
 * If GTool.JudgeMemory() is true, broadcasts a scene camera change with true and ends the step.
 * Otherwise it broadcasts GUIDE_CAMERA_SELECT with des parsed as an int, which throws if des is
 * not an integer, and leaves the step open.
 */
using Broadcast;
using UnityEngine;

/// <summary>
/// 开启摄像机动画+开启相机的自动跟随
/// </summary>
public class CameraAnimationBehaviour : GuideBehaviourBase
{
    public CameraAnimationBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        if (GTool.JudgeMemory())
        {
            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_SCENCE_CAMERA_CHANGE.ToString(), true);
            GuideManager.Inst.RunStepEnd();
        }
        else
        {
            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_CAMERA_SELECT.ToString(),int.Parse(_data.des));
        }
    }
}
