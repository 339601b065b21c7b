/*
 * Shows a reward tier's rank. Ranks 1 to 3 get a cup sprite for their place and no text. Other
 * tiers hide the icon by setting its alpha to zero and print the rank, or a range such as 4-10.
 * The node is kept in the public reward field.
 */
using UnityEngine;

public class ItemESRank : MonoBehaviour {

    public UILabel txtRank;
    public UISprite iconRank;

    public ESMatchRewardInfoNode reward;

    public void Init(ESMatchRewardInfoNode rewardNode)
    {
        reward = rewardNode;

        if (rewardNode.minRank <= 3)
        {
            txtRank.text = string.Empty;
            if (rewardNode.minRank == 1)
            {
                iconRank.spriteName = "comm_1_icon_goldcup";
            }
            else if (rewardNode.minRank == 2)
            {
                iconRank.spriteName = "comm_1_icon_silvercup";
            }
            else if (rewardNode.minRank == 3)
            {
                iconRank.spriteName = "comm_1_icon_coppercup";
            }
        }
        else
        {
            iconRank.alpha = 0;
            if (rewardNode.minRank != rewardNode.maxRank)
            {
                txtRank.text = string.Format("{0}-{1}", rewardNode.minRank, rewardNode.maxRank);
            }
            else
            {
                txtRank.text = rewardNode.minRank.ToString();
            }
        }
    }
}
