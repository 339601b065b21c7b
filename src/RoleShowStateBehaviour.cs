/*
 * Broadcasts GUIDE_FIRST_STATE_CHANGE with des parsed as an integer, the same message
 * FirstPlayerStateChangeBehaviour sends.
 */
using Broadcast;

/// <summary>
/// 玩家准备状态
/// </summary>
public class RoleShowStateBehaviour : GuideBehaviourBase
{
    public RoleShowStateBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<int>(GUIDE_MSG.GUIDE_FIRST_STATE_CHANGE.ToString(), int.Parse(_data.des));
    }
}
