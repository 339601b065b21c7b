/*
 * Keeps a reusable pool of warehouse item views under a grid and fills them from a data list. How
 * each entry is drawn depends on the shared WarehouseUtility.tab, which the last filter call set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIWarehousePanelItemGroup : MonoBehaviour 
{
	public UIGrid DataGrid;
	private List <UIWarehouseDetailsItem>_list = new List<UIWarehouseDetailsItem>();
	/// <summary>
	/// When false, each shown item also refreshes its comparison display; the property can only set
	/// this flag.
	/// </summary>
	private bool setActive = true;
	public bool SetActive
	{
		set{setActive = value;}
	}

	public void InitData(List<CSDataBase> list,UIEventListener.VoidDelegate onClick)
	{
		if(list!=null)
		{
			InitUI(list,onClick);
		}
	}

	/// <summary>
	/// All pooled views are hidden first, then the pool grows to the list's size, so surplus views
	/// stay hidden. Tab 2 draws entries as items, tab 1 as UAVs, and any other value as equips.
	/// </summary>
	void InitUI(List<CSDataBase> list,UIEventListener.VoidDelegate onClick)
	{ 
		for(int i=0;i<_list.Count;i++)
		{
			_list[i].gameObject.SetActive(false);
		}

		if(list.Count>_list.Count)
		{
			int a = list.Count-_list.Count;
			for(int i=0;i<a;i++)
			{
				CreateUI(onClick);
			}
		}
		for(int i=0;i<list.Count;i++)                                                                                                                                                                               
		{
			if(_list[i]!=null)
			{
				UIWarehouseDetailsItem item = _list[i];
				
				if(WarehouseUtility.tab==2)
				{
					item.ShowItem(list[i]);
				}
				else
				{	
					if(WarehouseUtility.tab==1)
					{
						item.ShowUAV(list[i]);
					}
					else
					{
						item.ShowEquip(list[i]);
					}
				}
				if(!setActive)
				{
					item.RefreshContrast();
				}
				_list[i].gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Only views created here get onClick; reused views keep the delegate they were created with.
	/// </summary>
	void CreateUI(UIEventListener.VoidDelegate onClick)
	{
		GameObject NewObj= Resources.Load("Hud/UIWareItem",typeof(GameObject)) as GameObject;
		if(NewObj!=null)
		{
			NewObj = Instantiate(NewObj) as GameObject;
			DataGrid.AddChild(NewObj.transform);                                                            
			NewObj.transform.localScale = new Vector3(1, 1, 1);
			NewObj.transform.parent = DataGrid.transform;
			UIEventListener.Get(NewObj.gameObject).onClick = onClick;
			UIWarehouseDetailsItem item = NewObj.GetComponent<UIWarehouseDetailsItem>();
			if(item!=null)
			{
				_list.Add(item);
			}
		}	
	}
}
