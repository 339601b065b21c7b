/*
 * Draws one day row of the seven-day panel. The day number comes from the mission id, the task
 * stat picks one of three status sprites, and reward icons are built from the mission's
 * TaskRewardStruct. A claim click sends NetSendGetTaskPrize with the task id. When a successful
 * reply carries this row's Id, Activity07Panel calls UpdataItemUI to show the claimed sprite.
 */
using System.Collections.Generic;
using UnityEngine;
public class Activity07DailyDataInfo :ActivityPanelBase
{

	private Activity07Panel _winPanel;
	public UIGrid RootGrid;			//摆放Item的 grid
	public GameObject itemPrefab;
	public UISprite pickSp;
	public UISprite UnFinishSp;
	public UISprite ReceiveSp;
	public UILabel daysLab;

	private DataTask _dataTask;
	private Mission _taskData;
	private int days;
	
	public int Id ;
	//所拥有的物品
	public List<RewardItem> rewardUIs = new List<RewardItem>();
	/// <summary>
	/// The day shown is the last decimal digit of the mission id, e.g. id 1003 shows day 3.
	/// </summary>
	public void Init(Activity07Panel winManager,Mission taskData,DataTask vTask)
	{
		_winPanel = winManager;
		//试玩的天数
		days = taskData.id % 10;
		//显示天数
		daysLab.text = string.Format(LanguageManager.GetText(LanguageKey.ACTIVITY_DAILYDATA_TIMES),days);
		itemPrefab.gameObject.SetActive(false);

		_dataTask = vTask;

		// Activity07Panel matches this Id against the TaskId of the prize reply.
		Id = vTask.id;

		//可领取，已领取，未完成
		if(vTask.stat == AchievementType.Task_CanGet)
		{
			pickSp.gameObject.SetActive(true);
			ReceiveSp.gameObject.SetActive(false);
			UnFinishSp.gameObject.SetActive(false);
		}
		else if(vTask.stat == AchievementType.Task_Complete)
		{
			ReceiveSp.gameObject.SetActive(true);
			UnFinishSp.gameObject.SetActive(false);
			pickSp.gameObject.SetActive(false);
		}
		else
		{
			pickSp.gameObject.SetActive(false);
			UnFinishSp.gameObject.SetActive(true);
			ReceiveSp.gameObject.SetActive(false);
		}

		CheckItemCanShow(taskData);
		RootGrid.Reposition();
	}

	/// <summary>
	/// A reward adds an icon only when its field is neither -1 nor 0. Gold uses Init(1, amount),
	/// diamonds look up the UI base for id 2, and items use their own id with their count field. A
	/// null mission adds nothing.
	/// </summary>
	private void CheckItemCanShow(Mission taskData)
	{
		////道具奖励----------------------------
		if (taskData != null) 
		{
			////金币
			if(taskData.TaskRewardStruct.GoldReward != -1)
			{
				if(taskData.TaskRewardStruct.GoldReward != 0)
				{
					//设置金币
					RewardItem item = CreateItem();
					item.Init(1,taskData.TaskRewardStruct.GoldReward);
				}
			}	
			//钻石
			if(taskData.TaskRewardStruct.DiamondReward != -1)
			{
				if(taskData.TaskRewardStruct.DiamondReward != 0)
				{
					//设置钻石
					RewardItem item = CreateItem();
					EquipTool.GetUIBaseByID(2, ref item.ui);
					item.Init(item.ui,taskData.TaskRewardStruct.DiamondReward);
				}
			}
			//物品第一种奖励
			if(taskData.TaskRewardStruct.Item1Reward != -1)
			{
				if(taskData.TaskRewardStruct.Item1Reward != 0)
				{
					//设置物品
					RewardItem item = CreateItem();
					EquipTool.GetUIBaseByID(taskData.TaskRewardStruct.Item1Reward, ref item.ui);
					item.Init(item.ui,taskData.TaskRewardStruct.Item1CountReward);
				}
			}
			//物品第二种奖励
			if(taskData.TaskRewardStruct.Item2Reward != -1)
			{
				if(taskData.TaskRewardStruct.Item2Reward != 0)
				{
					//设置物品
					RewardItem item = CreateItem();
					EquipTool.GetUIBaseByID(taskData.TaskRewardStruct.Item2Reward, ref item.ui);
					item.Init(item.ui,taskData.TaskRewardStruct.Item2CountReward);
				}
			}
			
			RootGrid.Reposition ();
		}
	}

	//创建奖励物品
	private RewardItem CreateItem()
	{
		// Each clone is parented to RootGrid and kept in rewardUIs; the grid is repositioned after
		// all icons exist.
		RewardItem item = (GameObject.Instantiate(itemPrefab) as GameObject).GetComponent<RewardItem>();
		
		item.gameObject.SetActive(true);
		item.transform.parent = RootGrid.transform;
		item.transform.localScale = Vector3.one;
		rewardUIs.Add(item);
		return item;
	}
	//点击item
	public void ClickItemCallback()
	{
		new NetSendGetTaskPrize(_dataTask.id);
	}


	//奖励领取成功后
	public void UpdataItemUI()
	{
		ReceiveSp.gameObject.SetActive(true);
		pickSp.gameObject.SetActive(false);
		UnFinishSp.gameObject.SetActive(false);
	}

	private string showDailyNumSp(int vDaily) 
	{
		// Appends the number to the prefix, e.g. 3 gives "comm_1_icon_number_03".
		string headStr = "comm_1_icon_number_0";
		return headStr + vDaily;
	}

}
