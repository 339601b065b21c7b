/*
 * Runs the seven-day activity panel. Init fills the background, title and description only when
 * the data type is Seven. Start hides the info panel and the row template, listens for the prize
 * reply and builds one row per task from ProxyTask's seven-day list, ordered by SortByQuality.
 * When a reply reports success, the row with the matching TaskId switches to its claimed look, and
 * HudNextPanel broadcasts which activity panel to open next.
 */
using System.Collections.Generic;
using UnityEngine;

public class Activity07Panel : ActivityPanelBase
{
	public UITexture bgTexture;

	public GameObject ItemInfoPanel;
	public GameObject ItemPrefab;

	public UIGrid DayliyGrid;			//摆放Item的 grid

	private bool  isDownOK = false;

	//标题item
	public UILabel DesLab;
	public UILabel TitleLab;

	private List<Activity07DailyDataInfo> _dailyList = new List<Activity07DailyDataInfo>();
	private List<DataTask> datalist = new List<DataTask>();
	private int continueDays;
	private int MAX_DYAS = 7;				
	public override void Init(DataActivity data)
	{
		if(data != null && data.type == ActivityType.Seven)
		{
			bgTexture.mainTexture = AssetCache.Inst.LoadAsset(AssetType.MATERIAL,data.icon) as Texture;
			if(TitleLab != null)
			{
				TitleLab.text = data.TitleDes;
			}
			if(DesLab != null)
			{
				DesLab.text = data.Des;
			}

		}
		base.Init(data);
	}

	void Start () 
	{
		this.ItemInfoPanel.SetActive(false);
		// The listener key is the number in string form; OnDestroy releases the same key and
		// handler.
		Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7506).ToString(), OnGetTaskPrize);//领取奖励

		ItemPrefab.SetActive(false);
		ShowGridItemList();
	}
	void OnDestroy()
	{
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7506).ToString(), OnGetTaskPrize);//领取奖励

	}	
	private void ShowGridItemList()
	{
		Activity07DailyDataInfo item = null;
		// This local list shadows the datalist field, which stays empty.
		List<DataTask> datalist  = ProxyTask.Instance.GetTask7daysDataList();
		datalist = SortByQuality(datalist);

		if(datalist.Count <= 0) return;

		for (int i = 0; i <datalist.Count;i++)
		{
			// Tasks with no mission entry get no row, so _dailyList can be shorter than the task
			// list.
			Mission taskdata =  XmlsManager.Inst.mission.getDataById(datalist[i].id);

			if(taskdata != null)
			{
                item = ((GameObject)GameObject.Instantiate(ItemPrefab.gameObject)).GetComponent<Activity07DailyDataInfo>();
                item.name = datalist[i].id.ToString();
                item.transform.parent = DayliyGrid.transform;
                item.transform.localScale = new Vector3(1f, 1f, 1f);
                item.transform.localPosition = Vector3.zero;
                Activity07DailyDataInfo win = item.GetComponent<Activity07DailyDataInfo>();
                win.gameObject.SetActive(true);
                DayliyGrid.enabled = true;
                win.Init(this, taskdata, datalist[i]);
				_dailyList.Add(win);
            }
			
		}
	}

	private void OnGetTaskPrize(MsgBase msg)
	{
		MsgGetTaskPrize ms = msg as MsgGetTaskPrize;
		// Only a zero Result updates a row; the row whose Id equals TaskId is redrawn and the next
		// panel is requested.
		if(ms.Result == 0)
		{
			foreach(var item in _dailyList)
			{
				if(item.Id == ms.TaskId)//匹配成功后。更新显示
				{
					item.UpdataItemUI();
					HudNextPanel();
				}
			}
		}
	}
	/// <summary>
	/// If key 102 is in the activity list, Recharge opens when any recharge task is not
	/// Task_Complete, and Reward opens otherwise. Without that key, Reward opens.
	/// </summary>
	private void HudNextPanel()
	{
		bool showReward = false;
		Dictionary<int, DataActivity> list = GameProData.Inst().ActivityData.AllActivityList;
		if(list.ContainsKey(102))
		{
			showReward = true;
		}
		if(showReward)
		{
			List<DataTask> data = ProxyTask.Instance.GetTaskRechargeDataList();
			foreach (var item2 in data)
			{
				if(item2.stat != AchievementType.Task_Complete)
				{
			        Broadcast.BroadcastMsg.Instance.Broadcast<ActivityType>(MSG_HUD.OPEN_ACTIVITY_PANEL.ToString(),ActivityType.Recharge);
					showReward =! showReward;
					return;
				}
			}
			if(showReward)
			{
				Broadcast.BroadcastMsg.Instance.Broadcast<ActivityType>(MSG_HUD.OPEN_ACTIVITY_PANEL.ToString(),ActivityType.Reward);
			}
		}	
		else
		{
			Broadcast.BroadcastMsg.Instance.Broadcast<ActivityType>(MSG_HUD.OPEN_ACTIVITY_PANEL.ToString(),ActivityType.Reward);
		}
	}

	/// <summary>
	/// Splits the tasks into three buckets that keep their input order: Task_CanGet first, then
	/// every other stat, then Task_Complete. For example, stats [10, 0, 5] come out as [5, 0, 10].
	/// </summary>
	private List<DataTask> SortByQuality(List<DataTask> _list)
	{
		List<DataTask> _go = new List<DataTask>();
		List<DataTask> _cango = new List<DataTask>();
		List<DataTask> _complish = new List<DataTask>();
		foreach(var temp in _list)
		{
			if(temp.stat == AchievementType.Task_CanGet)
			{
				_cango.Add(temp);
			}
			else if(temp.stat == AchievementType.Task_Complete)
			{
				_complish.Add(temp);
			}
			else
			{
				_go.Add(temp);
			}
		}
		_cango.AddRange(_go);
		_cango.AddRange(_complish);
		return _cango;
	}
	public void showItemInfoPanel(WeaponType weaponType, int baseId)
	{
		// Ids below 1000000 are ignored and leave the info panel closed.
		if (baseId >= 1000000)
		{
			this.ItemInfoPanel.SetActive(true);
            this.ItemInfoPanel.GetComponent<ItemInfoPanel>().Show(weaponType, baseId);
		}
	}
}
