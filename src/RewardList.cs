/*
 * Clicking stores this toggle's ToggleObj index as the panel-wide prize selection.
 */
using UnityEngine;


public class RewardList : MonoBehaviour
{
    public ScoreRewardPanel Panel;

    public void RewardsClick()
    {
        ScoreRewardPanel.PrizeId = GetComponent<ToggleObj>().index;
    }
}
