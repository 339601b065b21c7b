/*
 * Broadcasts GUIDE_CAMERA_CHANGE_BY_POINT with des parsed as an int. A non-integer des makes
 * int.Parse throw, and the step is not ended here.
 */
using Broadcast;
using UnityEngine;

/// <summary>
/// 按指定点切换摄像机
/// </summary>
public class CameraChangeByPointBehaviour : GuideBehaviourBase
{
    public CameraChangeByPointBehaviour(GuideConfig data)
        : base(data)
    {
        
    }
    
    public override void OnBehaviour()
    {
        base.OnBehaviour();

        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_CAMERA_CHANGE_BY_POINT.ToString(), int.Parse(_data.des));
    }
}
