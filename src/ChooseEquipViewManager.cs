/*
 * Fills the choose-equipment list. RefreshView clears the grid and idsList, then fills idsList
 * from one of three inventory sources, picked by ModifiedStatic.ChooseEquipClassType. Class 8
 * takes props judged to be biomaterial, class 9 takes filtered fit data, and any other class takes
 * equipment matched on subclass and equipSoft. It then creates one itemPrefab copy per id under
 * the grid and resets the scroll view. Ids are gathered in dictionary order, but copies are
 * created from the last id to the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseEquipViewManager : BaseWin {
	public GameObject itemPrefab;
	public UIGrid grid;
	public UIScrollView scrollView;
	
	/// <summary>
	/// Server ids of the items to show; the Get* methods only append to it, so it must be cleared
	/// before each refill.
	/// </summary>
	public List<int> idsList = new List<int>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//刷新界面
	public void RefreshView(int vType,int SortType){
		// Must run first: it empties idsList and destroys the old item objects before new ids are
		// appended.
		Clear();
		//1带改造，2-6 相对于类型 2 -10
		switch (ModifiedStatic.ChooseEquipClassType)
		{
			case 8:  //挑选原料，因为和开机自装备在逻辑上相同把这两个类型转到一个函数
			{
			   GetPropData(vType,SortType);
			};break;
			case 9:   //挑选配件
			{
               // vType 1 with SortType 0 expands to subclasses 2 through 6 in that order, so the
               // ids come grouped by subclass.
               if(vType == 1 && SortType == 0){
                    GetFitData(vType,2);
                    GetFitData(vType,3);
                    GetFitData(vType,4);
                    GetFitData(vType,5);
                    GetFitData(vType,6);
               }else{
                    GetFitData(vType,SortType);
               }
		    };break;
			default:
			{
			    if(vType == 1 && SortType == 0){
	                GetEquipData(vType,2);
	                GetEquipData(vType,3);
	                GetEquipData(vType,4);
	                GetEquipData(vType,5);
	                GetEquipData(vType,6);
                }else{
	                GetEquipData(vType,SortType);
                }
			};break;
		}	
		int childrenCount = idsList.Count; 
		// The pre-decrement runs the body Count times, from index Count-1 down to 0; with 3 ids
		// the order is 2, 1, 0. An empty list runs no iterations.
		while(--childrenCount > -1) {
			GameObject copyGo = (GameObject)Instantiate(itemPrefab);
			copyGo.name = idsList[childrenCount].ToString();
			copyGo.transform.parent = grid.transform;
			// Scale and position are reset after parenting, so each copy starts at the grid origin
			// with unit local scale.
			copyGo.transform.localScale = new Vector3(1,1,1);
			copyGo.transform.localPosition = new Vector3(0,0,0);
			copyGo.GetComponent<ChooseEquipItemManager>().id = idsList[childrenCount];
			grid.AddChild(copyGo.transform);
			
		}
		// Zeroing the panel clip offset and the scroll view position shows the refilled list from
		// its start.
		scrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0,0);
		scrollView.transform.localPosition = new Vector3(0,0,0);
		grid.enabled = true;
	}
	
	
	/// <summary>
	/// Skips the currently selected item (only when its serverId is nonzero), items with a special
	/// attribute when that filter is on, and items off the subclass filter. With a quality filter
	/// it adds items of that quality. Otherwise it adds items whose subclass equals SortType and
	/// whose quality is above 2. For example, with no filters and SortType 3, an item of subclass 3
	/// and quality 4 is added, but one of quality 2 is not.
	/// </summary>
	private void GetFitData(int vType, int SortType) 
	{
		foreach(DataItemForEquip fitData in GameProData.Inst().ItemsDataManager.fitDictionary.Values)
		{
			//排除已经选择的
			if (ModifiedStatic.CurSecletedData != null && 
				ModifiedStatic.CurSecletedData.serverId != 0 &&
				ModifiedStatic.CurSecletedData.serverId == fitData.serverId) {
				continue;
			}

			//过滤特殊属性
			if (ModifiedStatic.chooseEquipFilter.isFilterSpacialNature) {
				if (fitData.specialAttributeId0 != 0) {
					continue;
				}
			}
			//过滤类型
			if (ModifiedStatic.chooseEquipFilter.subClass != 0 && 
				fitData.baseItemData.subclass != ModifiedStatic.chooseEquipFilter.subClass) {
				continue;
			}
			//过滤品质
			if (ModifiedStatic.chooseEquipFilter.quality != 0) {
				// Items of another subclass were already skipped above, so both branches end up
				// testing only quality.
				if (ModifiedStatic.chooseEquipFilter.subClass == 0) {
					if (fitData.baseItemData.quality == ModifiedStatic.chooseEquipFilter.quality) {
						idsList.Add(fitData.serverId);
					}
				} else {
					//必须品质和类型同时满足才能添加
					if (fitData.baseItemData.subclass == ModifiedStatic.chooseEquipFilter.subClass &&
						fitData.baseItemData.quality == ModifiedStatic.chooseEquipFilter.quality) {
						idsList.Add(fitData.serverId);
					}
				}
			} else {
				//1类型白装1类型兵装
				if (fitData.baseItemData.subclass == SortType && fitData.baseItemData.quality > 2) {
					idsList.Add(fitData.serverId);
				}
			}
		}
	}
	
	//挑选原料界面 检索递归 道具界面
	private void GetPropData(int vType,int SortType ){
		// Ignores vType and SortType; every prop whose baseID is judged to be biomaterial is
		// listed.
		foreach(DataItemForProp propData in GameProData.Inst().ItemsDataManager.propDictionary.Values)
		{
			if (XmlsManager.Inst._biomaterialXToData.JudgeIsBiomaterial(propData.baseItemData.baseID)) {
				idsList.Add(propData.serverId);
			}

		}
	}
	
	private void GetEquipData(int vType,int SortType) {
		foreach(DataItemForEquip equipData in GameProData.Inst().ItemsDataManager.equipDictionary.Values)
		{
			// Both conditions must hold: subclass equals SortType and equipSoft equals vType.
			if(equipData.baseItemData.subclass == SortType && equipData.baseItemData.equipSoft == vType ) {
				idsList.Add(equipData.serverId);
			}
		}
	}

	
	//清空
	void Clear(){
		// Children are destroyed from last to first. Unity's Destroy takes effect at the end of
		// the frame, so the old children still exist while RefreshView adds the new ones in the
		// same frame.
		List<Transform> childrenTrans = grid.GetChildList();
		int childrenCount = childrenTrans.Count; 
		while(--childrenCount > -1) {
			Destroy(childrenTrans[childrenCount].gameObject);
		}
		idsList.Clear();
	}
	

}
