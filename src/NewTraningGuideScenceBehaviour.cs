/*
 * Places a horizontal guide icon on the object found under UI Root, using the path formed by the
 * step's des followed by clickName.
 */
using UnityEngine;
using Guide;
public class NewTraningGuideScenceBehaviour : GuideBehaviourBase
{
    public NewTraningGuideScenceBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
        GameObject obj = GameObject.Find("UI Root");
        Transform trans = obj.transform.Find(_data.des + _data.clickName);
        GuideClientManager.Instance.CreateGuideIcon(trans, "HorizontalTopGuideInfo");
    }
}
