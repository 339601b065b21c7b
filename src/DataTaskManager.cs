/*
 * Keeps every task by id and, for each task type, id lists for four states: running, can-get,
 * complete and share. AddOrRefreshData stores or replaces a task and files its id under its
 * current stat. RemoveData drops the task and its id everywhere. Both set isRefresh, which
 * WinAchievementManager polls each frame to redraw and then clears. The type getters hand out the
 * stored list itself, or a new empty list for an unknown type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DataTaskManager
{
	//所有的任务数据
	private Dictionary<int,DataTask> _list = new Dictionary<int, DataTask>();

	//按任务种类分组的各状态任务ID
	private Dictionary<int,List<int>> _runingIds = new Dictionary<int, List<int>>();
	private Dictionary<int,List<int>> _canGetIds = new Dictionary<int, List<int>>();
	private Dictionary<int,List<int>> _completeIds = new Dictionary<int, List<int>>();
	private Dictionary<int,List<int>> _shareIds = new Dictionary<int, List<int>>();
	
	//领取任务奖励后表现层需要刷新
	public bool isRefresh ;

	private Dictionary<int,DataTask> AllTaskList
	{
		get
		{ 
			return _list; 
		}
		set 
		{ 
			_list = value;
		}
	} 

	public void AddOrRefreshData(DataTask vData)
	{
		if(vData == null)
		{
			return;
		}

		if(_list.ContainsKey(vData.id))
		{
			_list[vData.id] = vData;
			// Concat walks the lists of all four dictionaries; only list contents change, not the
			// dictionaries, so the enumeration stays valid.
			foreach(List<int> item in _runingIds.Values.Concat(_canGetIds.Values).Concat(_completeIds.Values).Concat(_shareIds.Values))
			{
				item.Remove(vData.id);
			}
		}
		else
		{
			_list.Add(vData.id,vData);
		}

		// A replaced task was first taken out of every state list, so it is listed only under
		// its current stat.
		AddIdsByType(vData);

		isRefresh = true;
	}

	/// <summary>
	/// Stats other than Task_Complete, Task_CanGet, Task_Runing and Task_Share, such as
	/// Task_UnOpen, put the id in no list, but the task stays in _list.
	/// </summary>
	private void AddIdsByType(DataTask vData)
	{
		if(vData.stat == AchievementType.Task_Complete)
		{
			if(!_completeIds.ContainsKey(vData.type))
			{
				_completeIds.Add(vData.type , new List<int>());
			}
			
			if(!_completeIds[vData.type].Contains(vData.id))
			{
				_completeIds[vData.type].Add(vData.id);
			}
		}
		if(vData.stat == AchievementType.Task_CanGet)
		{
			if(!_canGetIds.ContainsKey(vData.type))
			{
				_canGetIds.Add(vData.type , new List<int>());
			}
			
			if(!_canGetIds[vData.type].Contains(vData.id))
			{
				_canGetIds[vData.type].Add(vData.id);
			}
		}
		if(vData.stat == AchievementType.Task_Runing)
		{
			if(!_runingIds.ContainsKey(vData.type))
			{
				_runingIds.Add(vData.type , new List<int>());
			}
			
			if(!_runingIds[vData.type].Contains(vData.id))
			{
				_runingIds[vData.type].Add(vData.id);
			}
		}
		if(vData.stat == AchievementType.Task_Share)
		{
			if(!_shareIds.ContainsKey(vData.type))
			{
				_shareIds.Add(vData.type , new List<int>());
			}
			
			if(!_shareIds[vData.type].Contains(vData.id))
			{
				_shareIds[vData.type].Add(vData.id);
			}
		}
	}

	public void RemoveData(int vTaskId)
	{
		// An unknown id changes nothing, yet isRefresh is still set.
		if(_list.ContainsKey(vTaskId))
		{
			_list.Remove(vTaskId);
		}

		foreach(List<int> item in _runingIds.Values)
		{
			if(item.Contains(vTaskId))
			{
				item.Remove(vTaskId);
			}
		}

		foreach(List<int> item in _canGetIds.Values)
		{
			if(item.Contains(vTaskId))
			{
				item.Remove(vTaskId);
			}
		}

		foreach(List<int> item in _completeIds.Values)
		{
			if(item.Contains(vTaskId))
			{
				item.Remove(vTaskId);
			}
		}

		foreach(List<int> item in _shareIds.Values)
		{
			if(item.Contains(vTaskId))
			{
				item.Remove(vTaskId);
			}
		}

		isRefresh = true;
	}

	public List<int> GetTaskRuningIdsDataByType(int vType)
	{
		// The stored list is returned as is, so a caller that edits it changes the manager's
		// state.
		if(_runingIds.ContainsKey(vType))
		{
			return _runingIds[vType];
		}

		return new List<int>();
	}

	public List<int> GetTaskCangetIdsDataByType(int vType)
	{
		if(_canGetIds.ContainsKey(vType))
		{
			return _canGetIds[vType];
		}
		
		return new List<int>();
	}

	public List<int> GetTaskCompleteIdsDataByType(int vType)
	{
		if(_completeIds.ContainsKey(vType))
		{
			return _completeIds[vType];
		}

		return new List<int>();
	}

	public List<int> GetTaskShareIdsDataByType(int vType)
	{
		if(_shareIds.ContainsKey(vType))
		{
			return _shareIds[vType];
		}

		return new List<int>();
	}

	public DataTask GetDataByID(int vId)
	{
		if(_list.ContainsKey(vId))
		{
			return _list[vId];
		}

		return null;
	}

	/// <summary>
	/// Sorts all task list. 按照任务状态降序排序
	/// </summary>
	public void SortAllTaskList()
	{
		if(this._list == null)
		{
			return;
		}

		if(_list.Count == 0)
		{
			return;
		}

		// orderby keeps tasks with equal stats in their old order; the new dictionary is filled in
		// descending stat order, e.g. stats 0, 10, 5 are added as 10, 5, 0.
		var result = from item in _list
					orderby item.Value.stat descending
					select item;

		// Replaces the reference, so AllTaskList returns the new dictionary from here on.
		this._list = new Dictionary<int,DataTask>();
		foreach(KeyValuePair<int,DataTask> item in result)
		{
			this._list.Add(item.Key,item.Value);
		}
	}
}
