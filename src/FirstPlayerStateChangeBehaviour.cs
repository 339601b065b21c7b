/*
 * Broadcasts GUIDE_FIRST_STATE_CHANGE with the step's des parsed as an integer; int.Parse throws
 * if des is not a whole number.
 */
using Broadcast;

/// <summary>
/// 初始玩家位置和朝向
/// </summary>
public class FirstPlayerStateChangeBehaviour : GuideBehaviourBase
{
    public FirstPlayerStateChangeBehaviour(GuideConfig data)
        : base(data)
    {
    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<int>(GUIDE_MSG.GUIDE_FIRST_STATE_CHANGE.ToString(), int.Parse(_data.des));
    }
}
