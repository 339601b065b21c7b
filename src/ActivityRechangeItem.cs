/*
 * Builds one recharge task row. RefreshInit copies the task, and ShowOther shows exactly one of
 * the complete, claim or go-to-finish buttons by task state and writes the mission title.
 * CheckItemCanShow then adds one reward widget per configured reward. Each widget is cloned from
 * itemPrefab into RootGrid and kept in rewardList.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Activity rechange item.
/// </summary>
public class ActivityRechangeItem : MonoBehaviour
{
    public GameObject CompleteBtn, PickBtn, GoToFinishBtn;
    public UILabel RechangeTotal;
    public UIGrid RootGrid;
    public GameObject itemPrefab;
    DataTask _Datatask;
    public List<ExpiredPanelItem> rewardList = new List<ExpiredPanelItem>();
    public void RefreshInit(DataTask vDataTask, Mission vTaskdata)
    {
        // A clone is stored, so later changes to the caller's task object do not reach this row.
        _Datatask = vDataTask.Clone() as DataTask;
        ShowOther(vDataTask, vTaskdata);
        // Hidden only after the clones exist; each clone is activated on its own in
        // CreateRewardUI.
        itemPrefab.SetActive(false);
    }
    private void ShowOther(DataTask vDataTask, Mission vTaskdata)
    {
        if (vDataTask.stat == AchievementType.Task_Complete)
        {
            PickBtn.SetActive(false);
            GoToFinishBtn.SetActive(false);
            CompleteBtn.SetActive(true);
        }
        else
            if (vDataTask.stat == AchievementType.Task_CanGet)
            {
                PickBtn.SetActive(true);
                GoToFinishBtn.SetActive(false);
                CompleteBtn.SetActive(false);
            }
            else
            {
                GoToFinishBtn.SetActive(true);
                PickBtn.SetActive(false);
                CompleteBtn.SetActive(false);
            }
        RechangeTotal.text = vTaskdata.title;
        CheckItemCanShow(vTaskdata);
    }
    /// <summary>
    /// 检查道具是否为空去生成显示UI
    /// </summary>
    private void CheckItemCanShow(Mission taskData)
    {
        if (taskData != null)
        {
            /*金币奖励*/
            if (taskData.TaskRewardStruct.GoldReward != -1)
            {
                if (taskData.TaskRewardStruct.GoldReward != 0)
                {
                    CreateRewardUI(taskData, BuyType.Gold, 0, taskData.TaskRewardStruct.GoldReward);
                }
            }
            /*钻石奖励*/
            if (taskData.TaskRewardStruct.DiamondReward != -1)
            {
				if (taskData.TaskRewardStruct.DiamondReward != 0)
                {
                    CreateRewardUI(taskData, BuyType.Diamond, 0, taskData.TaskRewardStruct.DiamondReward);
                }
            }
            /*道具1*/
            if (taskData.TaskRewardStruct.Item1Reward != -1)
            {
                if (taskData.TaskRewardStruct.Item1Reward != 0)
                {
                    CreateRewardUI(taskData, BuyType.GoodItem, taskData.TaskRewardStruct.Item1Reward, taskData.TaskRewardStruct.Item1CountReward);
                }
            }
            /*道具2*/
            if (taskData.TaskRewardStruct.Item2Reward != -1)
            {
                if (taskData.TaskRewardStruct.Item2Reward != 0)
                {
                    CreateRewardUI(taskData, BuyType.GoodItem, taskData.TaskRewardStruct.Item2Reward, taskData.TaskRewardStruct.Item2CountReward);
                }
            }
        }
    }
    private void CreateRewardUI(Mission taskData, BuyType buyType, int itemId, int count)
    {
        ExpiredPanelItem item = ((GameObject)GameObject.Instantiate(itemPrefab.gameObject)).GetComponent<ExpiredPanelItem>();
        RootGrid.AddChild(item.transform);
        // Reward icons are shrunk to 0.57 of their size in x and y.
        item.transform.localScale = new Vector3(0.57f, 0.57f, 1f);
        item.gameObject.SetActive(true);
        rewardList.Add(item);
        // The widget is filled from the item id through UpdateUI.
        item.UpdateUI(itemId);


    }

}
