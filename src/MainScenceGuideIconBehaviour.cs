/*
 * Guide behaviour whose OnBehaviour does nothing, not even the base call.
 */
using UnityEngine;
using Guide;

public class MainScenceGuideIconBehaviour : GuideBehaviourBase
{
    public MainScenceGuideIconBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {
    }
}
