/*
 * Reward slot component that adds nothing to ESRewardItemNew.
 */
using UnityEngine;

public class GvGRewardItem :ESRewardItemNew
{
    public GvGRewardItem()
    {
        
    }
}
