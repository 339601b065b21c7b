/*
 * Builds one row of the recharge activity. Init creates a reward cell from the item prefab for
 * each configured reward, then shows the task's claim state as a tick, a received sprite or an
 * unfinished sprite. Reward cells report clicks through SelectTab, which records the chosen cell
 * in SelectRewardId, and ClickItemCallback builds the claim request with that choice. The parent
 * panel calls UpdataItemUI after a successful claim reply.
 */
using System.Collections.Generic;

using UnityEngine;


public class ActivityRechargeDataInfo : MonoBehaviour {
    private ActivityRechargePanel _winPanel;

    public UIGrid RootGrid;
    public GameObject itemPrefab;

    //显示gift对号
    public UISprite pickSp;

    public UISprite UnFinishSp;

    public UISprite ReceiveSp;

    public UILabel daysLab;
    public UISprite ORlogo;

    public List<ActivityRechargeRewardUI> rewardUIs = new List<ActivityRechargeRewardUI>();

    private DataTask _dataTask;
    private Mission _taskData;
    private int days;
    public int Id;
    /// <summary>
    /// Counts rewards while cells are created, giving each cell a 1-based index, and afterwards
    /// holds the index of the cell picked in SelectTab.
    /// </summary>
    private int SelectRewardId = 0;

    public void Init(ActivityRechargePanel winManager, Mission taskData, DataTask vTask) {

        _winPanel = winManager;
        daysLab.text = string.Format(LanguageManager.GetText(LanguageKey.ACTIVITY_DAILYDATA_TIMES), taskData.data2);
        itemPrefab.gameObject.SetActive(false);
        _dataTask = vTask;
        _taskData = taskData;
        Id = vTask.id;
        ORlogo.gameObject.SetActive(taskData.data3 == -2 ? true : false);
        // This must run before the state branch below, because the claimable branch selects
        // rewardUIs[0], which relies on at least one reward having been created here.
        CheckItemCanShow(taskData, vTask);

        if (vTask.stat == AchievementType.Task_CanGet) {
            pickSp.gameObject.SetActive(true);
            ReceiveSp.gameObject.SetActive(false);
            UnFinishSp.gameObject.SetActive(false);
            // This goes through SelectTab, so the first reward is only highlighted when data3 is
            // -2.
            rewardUIs[0].Invoke_Select();


        } else if (vTask.stat == AchievementType.Task_Complete) {
            ReceiveSp.gameObject.SetActive(true);
            UnFinishSp.gameObject.SetActive(false);
            pickSp.gameObject.SetActive(false);
        } else {
            pickSp.gameObject.SetActive(false);
            UnFinishSp.gameObject.SetActive(true);
            ReceiveSp.gameObject.SetActive(false);
        }

    }

    private void CheckItemCanShow(Mission taskData, DataTask vTask) {
        if (taskData != null) {
            // A reward slot is skipped when it is -1 or 0. Gold and diamond use the fixed item ids
            // 1 and 2, and items use their configured id. This order fixes the cell indices, e.g.
            // gold plus Item1 gives gold index 1 and the item index 2.
            if (taskData.TaskRewardStruct.GoldReward != -1) {
                if (taskData.TaskRewardStruct.GoldReward != 0) {
                    CreateRewardUI(taskData, BuyType.Gold, 1, taskData.TaskRewardStruct.GoldReward, vTask);
                }
            }

            if (taskData.TaskRewardStruct.DiamondReward != -1) {
                if (taskData.TaskRewardStruct.DiamondReward != 0) {
                    CreateRewardUI(taskData, BuyType.Diamond, 2, taskData.TaskRewardStruct.DiamondReward, vTask);
                }
            }

            if (taskData.TaskRewardStruct.Item1Reward != -1) {
                if (taskData.TaskRewardStruct.Item1Reward != 0) {
                    CreateRewardUI(taskData, BuyType.EquipExg, taskData.TaskRewardStruct.Item1Reward, taskData.TaskRewardStruct.Item1CountReward, vTask);
                }
            }
            if (taskData.TaskRewardStruct.Item2Reward != -1) {
                if (taskData.TaskRewardStruct.Item2Reward != 0) {
                    CreateRewardUI(taskData, BuyType.EquipExg, taskData.TaskRewardStruct.Item2Reward, taskData.TaskRewardStruct.Item2CountReward, vTask);
                }
            }
        }
    }

    private void CreateRewardUI(Mission taskData, BuyType buyType, int itemId, int count, DataTask vTask) {
        SelectRewardId++;
        var ui = ((GameObject)GameObject.Instantiate(itemPrefab.gameObject)).GetComponent<ActivityRechargeRewardUI>();

        RootGrid.AddChild(ui.transform);
        ui.transform.localScale = new Vector3(1, 1, 1);

        ui.gameObject.SetActive(true);

        rewardUIs.Add(ui);

        ui.Init(this, SelectRewardId);
        ui.UpdateUI(taskData, buyType, itemId, count, vTask);
    }

    /// <summary>
    /// Clicks the item callback.
    /// </summary>

    public void ClickItemCallback() {
        // Maps the selection to 0 or 1. With two rewards and no click, SelectRewardId is 2 and 1
        // is sent; selecting the first cell sets it to 1, so 0 is sent.
        int id = SelectRewardId > 1 ? 1 : 0;
        new NetSendChargeTaskCzilGet(_dataTask.id, id);
    }

    public void InvokeGoRecharge() {
        UITools.ShowRecharge();
    }


    public void UpdataItemUI() {

        ReceiveSp.gameObject.SetActive(true);
        pickSp.gameObject.SetActive(false);
        UnFinishSp.gameObject.SetActive(false);
    }

    private string showDailyNumSp(int vDaily)
    {
        // Appends the number to the sprite prefix, e.g. 3 gives "comm_1_icon_number_03".
        string name = "comm_1_icon_number_0";
        return name + vDaily.ToString();
    }

    public void SelectTab(ActivityRechargeRewardUI selectItem)
    {
        // Choosing a reward only applies to rows with data3 of -2, which also show the OR logo,
        // and only while the task can still be claimed.
        if (_taskData.data3 != -2 || _dataTask.stat != AchievementType.Task_CanGet) return;

        foreach (ActivityRechargeRewardUI item in rewardUIs)
        {
            if (selectItem == item)
            {
                item.Select();
                SelectRewardId = item.btn.index;
            }
            else
            {
                item.UnSelect();
            }
        }
    }
}
