/*
 * Sets up the choose-equipment window. In multi-select mode, Start copies the filter subclass into
 * the sort manager and hides the bottom tab and sort bar; otherwise it hides the multi bar.
 * RefreshView turns bottomTab.type into arguments for ChooseEquipViewManager.RefreshView and then
 * updates the selected-count label.
 */
using UnityEngine;

//选择道具界面管理器
public class WinChooseEquipManager : BaseWin {
	
	public ChooseEquipSortManager sortManagr;
	public ChooseEquipBottomTabManager bottomTab;            
	public ChooseEquipViewManager viewManager;
	public MultyBottomTabManager multyManager;
	// Use this for initialization
	void Start () {
		if (ModifiedStatic.isMultyType) {
			// The sort bar is hidden, but RefreshView still reads sortManagr.type when
			// bottomTab.type is 1.
			sortManagr.type = ModifiedStatic.chooseEquipFilter.subClass;
			bottomTab.gameObject.SetActive(false);
			sortManagr.gameObject.SetActive(false);
		} else {
			multyManager.gameObject.SetActive(false);
		}
		RefreshView();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void RefreshView(){
		// Type 1 passes the sort type, type 2 passes 1, and any other type passes 0; for example,
		// type 3 calls RefreshView(3, 0).
		if(bottomTab.type == 1){
			//挑选道具不刷新副类型
			viewManager.RefreshView(bottomTab.type, sortManagr.type);
		}else if(bottomTab.type == 2){
			//挑选改造配件 要刷新成软件
			viewManager.RefreshView(bottomTab.type, 1);
		}else {
			//挑选改造配件 要刷新成硬件
			viewManager.RefreshView(bottomTab.type, 0);
		}
		
		// Runs in both modes, so the label text is set even when the multi bar is inactive.
		SecletedEquipDataChange();
	}
	
	private void ReSetSortType(bool vIsShow){
		sortManagr.ReSetSortType(vIsShow);
		sortManagr.gameObject.SetActive(vIsShow);
	}
	
	//()选择装备继承LIST
	private void HasSecletedEquipData() {
		// Reached by name through SendMessageUpwards from MultyBottomTabManager's OK button.
		onClose();
	}
	
	private void SecletedEquipDataChange(){
		multyManager.SetProgressLabel(ModifiedStatic.CurSecletedDataList.Count.ToString() + "/" + ModifiedStatic.ListMaxCount.ToString());
	}
	
}
