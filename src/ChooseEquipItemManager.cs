/*
 * Handles one entry in an equipment chooser. On Start it loads its data by id for the current
 * ModifiedStatic.ChooseEquipClassType, fills its name, description and sprite, and destroys itself
 * if nothing was found. In multi-select mode a toggle adds or removes the item from the shared
 * ModifiedStatic.CurSecletedDataList; otherwise a click on the item selects it alone. Results are
 * reported to parent objects through SendMessageUpwards.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseEquipItemManager : BaseWin {
	public int id;
	private DataItemBase vData;
	private DataEquipBaseItem vCurData;
	 public UIToggle SecletedToggle;
	public GameObject DeletedSprite;
	public bool isShowSecletedToggle = true;
	// Use this for initialization
	void Start () {
		// The gem, BattleSlot and SuitList types load nothing, so vData stays null and the item
		// destroys itself below.
		switch(ModifiedStatic.ChooseEquipClassType)
		{
			case ModifiedStatic.ChooseEquipType.CET_Weapon:
				GetEquipData();
				break;
			case ModifiedStatic.ChooseEquipType.CET_Armor:
				GetEquipData();
				break;
			case ModifiedStatic.ChooseEquipType.CET_UAV:
				GetEquipData();
				break;
			case ModifiedStatic.ChooseEquipType.CET_Avatar:
				GetEquipData();
				break;
			case ModifiedStatic.ChooseEquipType.CET_gem:
				break;
			case ModifiedStatic.ChooseEquipType.CET_BattleSlot:
				break;
			case ModifiedStatic.ChooseEquipType.CET_SuitList:
				break;
			case ModifiedStatic.ChooseEquipType.CET_Medicine:
				GetPropData();
				break;
			case ModifiedStatic.ChooseEquipType.CET_Suit:
				GetFitData();
				break;
		}
		
		if(ModifiedStatic.isMultyType)
		{
			SecletedToggle.gameObject.SetActive(isShowSecletedToggle);
			UIEventListener.Get(SecletedToggle.gameObject).onClick = OnClickThis;
			// Restores the checked state when the shared list already holds this item's data.
			if(ModifiedStatic.CurSecletedDataList.Contains(vCurData))
			{
				SecletedToggle.Set(true);
			}
		}
		else
		{
			UIEventListener.Get(this.gameObject).onClick = OnClickThis;
		}
		
		UIEventListener.Get(DeletedSprite).onClick = OnClickDeleted;
		
		if(vData != null)
		{
			updateLabelShow(m_selfTransform,"NameLabel",vData.name);
			updateLabelShow(m_selfTransform,"MsgLabel",vData.description);
			updateSpriteImage(m_selfTransform,"ItemSprite",vData.imageURL,false);
		}
		else
		{
			Destroy(this.gameObject);
		}
	}
	
	void OnClickThis(GameObject go){
		if(go.name == "SecletedToggle")
		{
			if(ModifiedStatic.CurSecletedDataList.Contains(vCurData))
			{
				ModifiedStatic.CurSecletedDataList.Remove(vCurData);
				SecletedToggle.Set(false);
			}
			else
			{
				// Selection cap: once the list holds ListMaxCount items, clicking an unchecked
				// item unchecks it again instead of adding it.
				if(ModifiedStatic.CurSecletedDataList.Count >= ModifiedStatic.ListMaxCount)
				{
					SecletedToggle.Set(false);
				}
				else
				{
					ModifiedStatic.CurSecletedDataList.Add(vCurData);
					SecletedToggle.Set(true);
				}
			}
			gameObject.SendMessageUpwards("SecletedEquipDataChange",SendMessageOptions.DontRequireReceiver);
		}
		else
		{
            // The explicit cast throws if vCurData is not a DataItemForEquip. Any multi-select
            // list is also replaced with an empty one.
            ModifiedStatic.CurSecletedData = (DataItemForEquip)vCurData;
			ModifiedStatic.CurSecletedDataList = new List<DataEquipBaseItem>();
			gameObject.SendMessageUpwards("HasSecletedEquipData",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private void GetPropData()
	{
		DataItemForProp data = GameProData.Inst().ItemsDataManager.GetCurPropData(id);
		if(data != null)
		{
			vCurData = data;
			vData = data.curItemData;
		}
	}
	
	private void GetFitData()
	{
		vCurData = GameProData.Inst().ItemsDataManager.GetCurClickFitData(id);
		if(vCurData != null)
		{
			vData = vCurData.curItemData;
		}
	}

	private void GetEquipData()
	{
		vCurData = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(id);
		if(vCurData != null)
		{
			vData = vCurData.curItemData;
		}
	}
	
	private void OnClickDeleted(GameObject go){
		// Sends the item id as the message argument.
		gameObject.SendMessageUpwards("ClickDeleted",id,SendMessageOptions.DontRequireReceiver);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
