/*
 * Turns on the fire button effect, then ends the step: a plain guide scene calls RunStepEnd, an
 * advanced one broadcasts GUIDE_PART_END, and any other scene leaves it open.
 */
using Broadcast;

/// <summary>
/// 显示射击按钮特效
/// </summary>
public class ShowFireEffectBehaviour : GuideBehaviourBase
{
    public ShowFireEffectBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        PhotonTool.pvp.guide.ShowFireEffect(true);
        //步骤结束
        if (GuideManager.Inst.IsGuideScene())
        {
            GuideManager.Inst.RunStepEnd();
        }
        else if (GuideManager.Inst.IsAdvancedGuideScene())
        {
            BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        }
    }
}
