/*
 * Builds the friend-request list from the shared request dictionary, reusing existing grid rows
 * and creating or destroying rows to match. ReSetCount raises a shared refresh flag. Update sees
 * it while the object is active, runs initObject and clears it. Requests with stat 1 are skipped
 * and get no row.
 */
using System.Collections.Generic;
using UnityEngine;

public class FriendApplyListManager : MonoBehaviour {
	public GameObject applyItemPrefab;
	public UIGrid grid;

	void Start () {
		inintData();
	}

	void Update () {
		// The flag lives on the shared data object, so any code that sets it triggers a rebuild on
		// the next frame this list is active.
		if (GameProData.Inst().FriendApplyListManager.isRefreshFriendApplyList && gameObject.activeSelf)
		{
			initObject();
			GameProData.Inst().FriendApplyListManager.isRefreshFriendApplyList = false;
		}
	}

	public void ReSetCount()
	{
		if(grid != null)
			grid.repositionNow = true;
		GameProData.Inst().FriendApplyListManager.isRefreshFriendApplyList = true;
     }

	private void inintData()
	{

	}

	private void initObject()
	{
		List<Transform> list = grid.GetChildList();
		int count = list.Count;

		Dictionary<int, DataFriendApply> friendApplyList = GameProData.Inst().FriendApplyListManager.friendApplyList;
		List<DataFriendApply> applyList = new List<DataFriendApply>();
		foreach (DataFriendApply apply in friendApplyList.Values)
		{
			applyList.Add(apply);
		}
		// Orders by stat ascending. List.Sort is not stable, so requests with equal stat may swap
		// places between rebuilds.
		applyList.Sort(Sort);

		int dicCount = applyList.Count;
		int j = 0;
		GameObject applyObj;
		for (int i = 0; i < dicCount; i++)
		{
			// Skipped entries do not advance j, so row j holds the j-th shown request; e.g. with
			// sorted stats 0,1,2 the shown requests fill rows 0 and 1.
			if (applyList[i].stat == 1)
				continue;
			if (count > j)
			{
				applyObj = list[j].gameObject;
			}
			else
			{
				applyObj = (GameObject)Instantiate(applyItemPrefab);
				applyObj.transform.parent = grid.transform;
				// Only newly created rows are named by id; reused rows keep whatever name they
				// had.
				applyObj.name = applyList[i].id.ToString();
				applyObj.transform.localScale = new Vector3(1, 1, 1);
				grid.AddChild(applyObj.transform);
			}
			applyObj.SetActive(true);
			applyObj.GetComponent<FriendApplyItemManager>()._data = applyList[i];
			applyObj.GetComponent<FriendApplyItemManager>().isRefresh =true;
			j++;
		}
		// Rows left over past the last shown request are destroyed rather than hidden.
		for (; j < count; j++)
		{
			Destroy(list[j].gameObject);
		}
		grid.enabled = true;
	}

	private int Sort(DataFriendApply a, DataFriendApply b)
	{
		if (a.stat > b.stat)
			return 1;
		else if (a.stat < b.stat)
			return -1;
		return 0;
	}
}
