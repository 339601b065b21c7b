/*
 * Data holder for one reward-list tab, filled in by GvGRewardPanel.
 */
using UnityEngine;

public class GvGTagItem : MonoBehaviour
{
   


    public int RewardId;
    public MsgGvGRewardData idata;

    public UILabel NameLabel;

    public UISprite RankIcon;

    public GameObject SelectBg;


}
