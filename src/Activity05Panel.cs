/*
 * Builds the grid of daily login reward cells from the loadreward table and shows the title and
 * status text from ProxyLandingPrize. Start registers two broadcast listeners before building the
 * grid, and OnDestroy releases the same pair. A LANDPRIZE message rewrites the status text, and a
 * REFRESH message redraws the cell for the current day.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;

public class Activity05Panel : BaseWin
{
	//UI
	public GameObject Item05Pref;
	
	public UIGrid Grid;
	
	public UILabel TitleLab;

	List<Activity05PanelItem> PrizeList;
	
	public UILabel LandinsLab;
	
	void Start()
	{
		BroadcastMsg.Instance.AddListener(LandingPrizeMsg.LANDPRIZE.ToString(),RefreshDays);
		BroadcastMsg.Instance.AddListener(LandingPrizeMsg.REFRESH.ToString(),Refresh);
		InitLandingPrize();
	}
	
	void OnDestroy()
	{
		BroadcastMsg.Instance.ReleaseListener(LandingPrizeMsg.LANDPRIZE.ToString(),RefreshDays);
		BroadcastMsg.Instance.ReleaseListener(LandingPrizeMsg.REFRESH.ToString(),Refresh);
	}

	void InitLandingPrize()
	{
		Activity05PanelItem item = null;
		
		PrizeList = new List<Activity05PanelItem>();
		
		// The template stays hidden; each clone is switched on only after its Init.
		Item05Pref.SetActive(false);
		
		// Ids are looked up from 1 to Count inclusive, e.g. Count 5 gives ids 1..5. An id with no
		// row adds no item, so PrizeList then holds fewer entries than there are ids.
		int _countData = XmlsManager.Inst.loadreward.list.Count+1;
		
		for(int i = 1 ;i < _countData;i++)
		{
			Loadreward _loadreward = XmlsManager.Inst.loadreward.getDataById(i);
			
			if(_loadreward != null)
			{
				item = ((GameObject)GameObject.Instantiate(Item05Pref.gameObject)).GetComponent<Activity05PanelItem>();
				
				item.transform.parent = Grid.transform;
				
				item.transform.localScale = new Vector3(1f,1f,1f);
				
				if(item != null)
				{
					item.Init(this,i,_loadreward);
					
					item.gameObject.SetActive(true);
					
					PrizeList.Add(item);
				}
			}
		}
		

		//Title
		TitleLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINACTIVITY_05DAY_ACTIVITYDAILY),ProxyLandingPrize.Instance.DaysId);
		
		// With IsLanding nonzero and DaysId 1 the "no" text is shown; every other case shows the
		// ready text formatted with DaysId.
		if(ProxyLandingPrize.Instance.IsLanding != 0)
		{
			if(ProxyLandingPrize.Instance.DaysId > 1)
			{
				LandinsLab.text = string.Format(LanguageManager.GetText(LanguageKey.MAIN_TIP_DAILY_05_READY),ProxyLandingPrize.Instance.DaysId);
			}
			else
			{
				LandinsLab.text = LanguageManager.GetText(LanguageKey.MAIN_TIP_DAILY_NO);
			}
		}
		else
		{
			LandinsLab.text = string.Format(LanguageManager.GetText(LanguageKey.MAIN_TIP_DAILY_05_READY),ProxyLandingPrize.Instance.DaysId);
		}

	}
	
	public void Invoke_Close()
	{
		HudManager.Instance.CloseHud(this.HudBase.HudType,true);
	}
	
	void Refresh()
	{
		// The day is capped at 5, e.g. DaysId 8 refreshes the fifth cell (index 4). If the capped
		// day is above the table count or below 1, the loop matches nothing.
		int  i = ProxyLandingPrize.Instance.DaysId >= 5 ? 5 : ProxyLandingPrize.Instance.DaysId;
		
		for(int s = 1;s <XmlsManager.Inst.loadreward.list.Count+1;s++ )
		{
			if(s == i)
			{
				PrizeList[s-1].Refresh();
			}
		}
	}
	
	void RefreshDays()
	{
		LandinsLab.text = string.Format(LanguageManager.GetText(LanguageKey.MAIN_TIP_DAILY_05_READY),ProxyLandingPrize.Instance.DaysId);
	}
}
