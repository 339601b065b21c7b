/*
 * Redraws the content list whenever the shared task manager's isRefresh is set; Update checks it
 * every frame and clears it after the redraw. On destroy, it resets the filter and sort statics to
 * All and running, sets isRefresh for the next window and notifies ancestors.
 */
using UnityEngine;

public class WinAchievementManager : BaseWin
{
	public AchievementSortObjectManager sortManager;
	
	public AchievementContentManager contentManager;
	
	void Start ()
	{
	}
	
	void Update ()
	{
		if(GameProData.Inst().taskManager.isRefresh)
		{
			RefreshContentObject();
			GameProData.Inst().taskManager.isRefresh = false;
		}
	}
	
	private void RefreshContentObject()
	{
		if(contentManager != null)
		{
			contentManager.RefreshView();
		}
	}
	
	private void ClickRuningItem(DataTask vData)
	{
		// Stats 0, 1 and 2 each only write a log line; any other stat does nothing.
		if(vData.stat == 0)
		{
			Debug.Log("马上去完成");
		}
		else if(vData.stat == 1)
		{
			Debug.Log("领取奖励");
		}
		else if(vData.stat == 2)
		{
			Debug.Log("已经完成");
		}
	}
	
	void OnDestroy()
	{
		Debug.Log("移除");
		AchievementType.curType = AchievementType.Type_All;
		AchievementType.curSortType = AchievementType.SortType_Runing;
		GameProData.Inst().taskManager.isRefresh = true;
		
		gameObject.SendMessageUpwards("onCloseSubSetObjWin",2,SendMessageOptions.DontRequireReceiver);
	}
}
