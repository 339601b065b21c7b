/*
 * Only broadcasts GUIDE_SHOW_SINGLE_ITEM_EFFECT; this step neither calls RunStepEnd nor broadcasts
 * GUIDE_PART_END itself.
 */
using Broadcast;
using CSUI.Core;

/// <summary>
/// 单人任务按钮闪光
/// </summary>
public class ShowSingleMissionBehaviour : GuideBehaviourBase
{
    GameFightUiManager _uiManager;

    public ShowSingleMissionBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_SHOW_SINGLE_ITEM_EFFECT.ToString());
    }
}
