/*
 * Shows the battle result: a win or lose texture, a grid of reward items and an experience bar
 * that fills gradually. Other windows set isSelfWin and proplist, then set isRefresh. The next
 * Update runs InitView once, which rebuilds the reward items and works out the bar's target. Each
 * later frame moves the bar 0.01 toward that target.
 */
using UnityEngine;
using System.Collections.Generic;

/* 对战结果管理界面 */

public class ResultVIewManager : BaseWin {

    public List<RewardPropData> proplist;

    public UITexture IsWinSprite;

    public bool isRefresh;

    public UIGrid PropListGrid;

    public GameObject rewardItem;

    /// <summary>
    /// Items created by the last InitView; the next InitView destroys them before building new
    /// ones.
    /// </summary>
    private List<GameObject> rewardItems = new List<GameObject>();

    public Texture winTex;

    public Texture loseTex;

    public UISlider ExpProgressBar;

    /// <summary>
    /// Bar value and its target, both in 0..1. InitView never resets curProgress, so a later
    /// refresh with a lower target leaves the bar where it is.
    /// </summary>
    private float curProgress;
    private float totleProgress;

    public bool isSelfWin = true;

	void Start () {
        // 默认进度条长度为零
        ExpProgressBar.value = 0f;
	}

    /// <summary>
    /// 设置道具
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="propData"></param>
    private void SetRewardProp(Transform trans, RewardPropData propData)
    {
    }

    /// <summary>
    /// Fills one reward row: the icon comes from the id, and the label is "x" plus the amount, with
    /// a green NGUI colour-tagged bonus percentage for EXP, GOLD or HONOR when that bonus is above
    /// 0. For example, 200 gold with a 10 bonus gives "x200[0cff00]+10%".
    /// </summary>
    private void SetRewardValue(Transform trans, RewardPropData propData)
    {
        string icon = GetIconNameById(propData.propId);
        RewardType type = GetTypeById(propData.propId);
        UISprite iconSprite = trans.FindChild("icon").GetComponent<UISprite>();
        iconSprite.spriteName = icon;
        iconSprite.MakePixelPerfect();
        UILabel value = trans.FindChild("value").GetComponent<UILabel>();

        string addStr = string.Empty;

        if (type == RewardType.EXP && GameProData.Inst().rewardExpAdd > 0)  addStr = "[0cff00]+" + GameProData.Inst().rewardExpAdd.ToString() + "%";

        if (type == RewardType.GOLD && GameProData.Inst().rewardGoldAdd > 0) addStr = "[0cff00]+" + GameProData.Inst().rewardGoldAdd.ToString() + "%";

        if (type == RewardType.HONOR && GameProData.Inst().rewardHonorAdd > 0) addStr = "[0cff00]+" + GameProData.Inst().rewardHonorAdd.ToString() + "%";

        value.text = "x" + propData.num + addStr;

        // The row is activated only after it is filled; rows passed to SetRewardProp are not
        // activated here.
        trans.gameObject.SetActive(true);
    }

	
	void Update () {
        
        if (isRefresh)
        {
            InitView();

            isRefresh = false;
        }

        // Moves 0.01 per frame, so a target of 0.45 is reached in about 45 frames; it can
        // overshoot the target by less than 0.01.
        if (curProgress < totleProgress && ExpProgressBar != null)
        {
            curProgress += 0.01f;
            ExpProgressBar.value = curProgress;
        }
	}

    private void InitView()
    { 
        // 显示状态
        if (IsWinSprite != null)
        {
            // A missing texture leaves the current texture in place.
            if (isSelfWin && winTex != null)
            {
                IsWinSprite.mainTexture = winTex;
            }
            else if (!isSelfWin && loseTex != null)
            {
                IsWinSprite.mainTexture = loseTex;
            } 
        }
        

        // 显示奖品
        for (int j = 0; j < rewardItems.Count; j++)
        {
            if (rewardItems[j] != null)
            {
                // Detaches each old item before Destroy, because Destroy only takes effect at the
                // end of the frame and the grid would otherwise still count the item.
                rewardItems[j].transform.parent = null;
                Destroy(rewardItems[j]);
            }
        }
        rewardItems.Clear();

        if (proplist != null)
        {
            int i = proplist.Count;
            GameObject item;

            // Walks the list from last to first; InitView runs on every refresh and replaces the
            // items created by the previous one.
            while (--i > -1)
            {
                item = (GameObject)Instantiate(rewardItem);
                rewardItems.Add(item);
                item.transform.parent = PropListGrid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
                // Ids above 6 go to SetRewardProp, whose body is empty, so those items keep the
                // prefab's look and are not activated there.
                if (proplist[i].propId > 6)
                {
                    SetRewardProp(item.transform, proplist[i]);
                }
                else
                {
                    SetRewardValue(item.transform, proplist[i]);
                }
                
                // Rows are added in reverse list order, and the grid is repositioned once after
                // the loop.
                PropListGrid.AddChild(item.transform);
            }

            PropListGrid.repositionNow = true;
        }

        //显示荣誉值 
        totleProgress = (float)GameProData.Inst().player.me.exp / XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level).needexp;

        // The line above divides as float, so 300 exp against a 1000 requirement gives 0.3 rather
        // than 0; this caps overflow, so 1200 of 1000 becomes 1.
        totleProgress = totleProgress > 1 ? 1 : totleProgress;
    }

    /// <summary>
    /// Maps reward ids to sprite names; any other id falls back to "icon_diamond_big".
    /// </summary>
    private string GetIconNameById(int id)
    {
        switch (id)
        {
            case (int)RewardType.GOLD:
                return "batt_6_icon_goldcoin_s";
            case (int)RewardType.DIAMOND:
                return "batt_6_icon_diamond_s";
            case (int)RewardType.HONOR:
                return "icon_reward_3";
            case (int)RewardType.EXP:
                return "batt_6_icon_exp_s";
            case (int)RewardType.RANDOM_WEAPON_ZERO:
                return "icon_reward_1";
            case (int)RewardType.RANDOM_WEAPON_HERO:
                return "icon_reward_2";
            default:
                return "icon_diamond_big";
        }
    }

    /// <summary>
    /// The two random weapon ids and any unknown id all map to HONOR, so in SetRewardValue they
    /// take the honor bonus suffix.
    /// </summary>
    private RewardType GetTypeById(int id)
    {
        switch (id)
        {
            case (int)RewardType.GOLD:
                return RewardType.GOLD;
            case (int)RewardType.DIAMOND:
                return RewardType.DIAMOND;
            case (int)RewardType.HONOR:
                return RewardType.HONOR;
            case (int)RewardType.EXP:
                return RewardType.EXP;
            case (int)RewardType.RANDOM_WEAPON_ZERO:
                return RewardType.HONOR;
            case (int)RewardType.RANDOM_WEAPON_HERO:
                return RewardType.HONOR;
            default:
                return RewardType.HONOR;
        }
    }
}
