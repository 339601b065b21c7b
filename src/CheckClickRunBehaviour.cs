/*
 * Finds the "UI Root" object and looks up the child whose path is des followed by clickName. It
 * puts a "HorizontalTopGuideInfo" guide icon on that child and leaves the step open.
 */
using UnityEngine;

public class CheckClickRunBehaviour : GuideBehaviourBase
{
    public CheckClickRunBehaviour(GuideConfig data)
        : base(data)
    {
    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();
        GameObject ui = GameObject.Find("UI Root");
        Transform target = ui.transform.Find(_data.des + _data.clickName);
        GuideClientManager.Instance.CreateGuideIcon(target, "HorizontalTopGuideInfo");
    }
}
