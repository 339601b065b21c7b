/*
 * Broadcasts GUIDE_CHANGE_SPECIFIC_UI with true only when des is exactly "1"; any other text,
 * including "0", sends false.
 */
using Broadcast;

/// <summary>
/// 显示或隐藏特定的界面
/// </summary>
public class ShowSpecificBehaviour : GuideBehaviourBase
{
    public ShowSpecificBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<bool>(GUIDE_MSG.GUIDE_CHANGE_SPECIFIC_UI.ToString(), _data.des == "1");
    }
}
