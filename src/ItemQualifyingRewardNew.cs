/*
 * Fills one list entry for a Dan with its small icon, its name and up to two reward slots. Init
 * hides both slots, then shows and fills each slot only when both its id and its count are
 * positive. SetReward looks up the item's tip data by id, sets the count and passes the data to
 * the slot's TipPropItem.
 */
using UnityEngine;
using CSUI.Core;

public class ItemQualifyingRewardNew : MonoBehaviour
{
    public UILabel txtName;
    public UISprite icon;

    public UIGrid gridRewards;

    public GameObject reward1;
    public GameObject reward2;

    public void Init(Dan data, int reward_id1, int reward_num1,
                     int reward_id2, int reward_num2)
    {
        UITools.SetHotSprite(this.icon, data.danpic + "_small");
        this.txtName.text = data.danname;

        this.reward1.SetActive(false);
        this.reward2.SetActive(false);

        // An id or a count of 0 or below leaves that slot hidden, for example when only one reward
        // exists.
        if (reward_id1 > 0 && reward_num1 > 0)
        {
            this.reward1.SetActive(true);
            SetReward(reward1, reward_id1, reward_num1);            
        }

        if (reward_id2 > 0 && reward_num2 > 0)
        {
            this.reward2.SetActive(true);
            SetReward(this.reward2, reward_id2, reward_num2);
        }
    }

    public void SetReward(GameObject gobjreward, int id, int num)
    {
        // Each reward object must carry a TipPropItem, which receives the filled tip data.
        TipPropItem tipItem = gobjreward.GetComponent<TipPropItem>();
        TipsUibase base1 = new TipsUibase();        
        EquipTool.GetTipsUIBaseByID(id, ref base1);
        base1.num = num;

        UITools.ParseDataToTimes(base1.num, base1.type);

        tipItem.SetData(base1, 0);
    }
}
