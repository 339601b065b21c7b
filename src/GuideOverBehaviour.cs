/*
 * Ends the whole guide by broadcasting GUIDE_OVER; it neither broadcasts GUIDE_PART_END nor calls
 * RunStepEnd.
 */
using Broadcast;

/// <summary>
/// 引导结束
/// </summary>
public class GuideOverBehaviour : GuideBehaviourBase
{
    public GuideOverBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_OVER.ToString());
    }
}
