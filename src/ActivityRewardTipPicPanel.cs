/*
 * A panel variant that adds nothing beyond the base initialization with its activity data.
 */
using UnityEngine;

public class ActivityRewardTipPicPanel : ActivityRewardPanelBase
{
    public override void Init(ActivityShowData data)
    {
        base.Init(data);
    }
}
