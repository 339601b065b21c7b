/*
 * Passes des unparsed to GUIDE_SETTING_LINE_POINT listeners and does not end the step itself.
 */
using Broadcast;

public class SettingLinePointBehaviour : GuideBehaviourBase
{
    public SettingLinePointBehaviour(GuideConfig data)
        : base(data)
    {

    }


    public override void OnBehaviour()
    {
        base.OnBehaviour();
        BroadcastMsg.Instance.Broadcast<string>(GUIDE_MSG.GUIDE_SETTING_LINE_POINT.ToString(), _data.des);
    }
}
