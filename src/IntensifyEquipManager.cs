/*
 * Shows the equipment held in ModifiedStatic.CurSecletedData and fills the material slots from the
 * shared CurSecletedDataList. Each slot's money and exp are summed into the cost label and the
 * attribute bar. Slots report count changes back through OnMaterialNumChange, which edits the
 * shared list and then rebuilds every slot, so the list, not the slots, holds the state. The OK
 * button checks player gold against the summed cost before creating the send request. The one-key
 * button replaces the list with every material item, and the select button sets the shared chooser
 * state and asks an ancestor to open the chooser.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntensifyEquipManager : BaseWin 
{
	public GameObject btnOK, btnOneKeyAdd, btnSelectEquip, tipSp ;

	public Transform equipPanel;

	public UILabel equipName, equipDurability, equipCombination, costValue;

	public UISprite equipIcon;

	public EquipAttribute equipAttribute;

	public List<MaterialItem> materialItemList;
	private Dictionary<int, int> _materialDic = new Dictionary<int, int>();


	/// <summary>
	/// Sum of SumMoney over the filled slots, recomputed by InitIntensifyListItem and compared with
	/// the player's gold before sending.
	/// </summary>
	private int _costMoney;
	/// <summary>
	/// Sum of SumExp over the filled slots, handed to equipAttribute for display.
	/// </summary>
	private int _addExpValue;

	void Start()
	{
		AddEventListener();
		Init();
	}

	/// <summary>
	/// All three buttons share OnClick, which dispatches on the GameObject name, so renaming a
	/// button in the scene silently disconnects its handler.
	/// </summary>
	void AddEventListener()
	{
		UIEventListener.Get(btnOK).onClick = OnClick;
		UIEventListener.Get(btnOneKeyAdd).onClick = OnClick;
		UIEventListener.Get(btnSelectEquip).onClick = OnClick;

		MaterialItem item = null;
		for (int i = 0; i < materialItemList.Count; i++) 
		{
			item = materialItemList[i];
			// Every slot reports count changes to OnMaterialNumChange.
			item.Callback = OnMaterialNumChange;
		}
	}

	public void Init()
	{
		InitEquipData ();
		InitIntensifyListItem();
	}

	/// <summary>
	/// init the selected equipment
	/// </summary>
	public void InitEquipData()
	{
		// With no selected equipment, the tip is shown and the equipment panel is hidden.
		if (ModifiedStatic.CurSecletedData != null)   
		{
			// A classType above 4 returns after a log line and changes no labels, tip or panel, so
			// whatever they showed before stays.
			if(ModifiedStatic.CurSecletedData.baseItemData.classType >4)
			{
				Debug.Log("-----------------------------------");
				return;
			}

			DataItemForEquip curEquipInfo = ModifiedStatic.CurSecletedData;

			equipName.text = curEquipInfo.curItemData.name;
			equipDurability.text = curEquipInfo.curItemData.curDurability + "/" + curEquipInfo.curItemData.totalDurability;

			// The state returned for the equipment's server id is turned into a label by
			// GetEquipState.
			int state = GameProData.Inst ().equipList.CheckIsInWeapons (curEquipInfo.serverId);
			equipCombination.text = GetEquipState (state);
			
			// When this runs through Init, InitIntensifyListItem runs right after and overwrites
			// this zero with the real total.
			costValue.text = 0+"";

			equipIcon.spriteName = curEquipInfo.baseItemData.imageURL + "_" + curEquipInfo.baseItemData.icon;
			tipSp.SetActive (false);
			equipPanel.gameObject.SetActive(true);

			equipAttribute.SetBarInfo(curEquipInfo);
		}
		else
		{
			tipSp.SetActive (true);
			equipPanel.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Maps 0, 1 and 2 to the three gun labels; any other value, e.g. -1, gives an empty label.
	/// </summary>
	private string GetEquipState(int equipState)
	{
		switch (equipState) 
		{
		case 0:
			return "Gun I";
		case 1:
			return "Gun II";
		case 2:
			return "Gun III";
		default:
			return string.Empty;
		}
	}

	/// <summary>
	/// init Intensify List Item 
	/// </summary>
	public void InitIntensifyListItem()
	{
		// Returns without touching the slots, so earlier slot contents and the earlier totals stay
		// on screen.
		if (ModifiedStatic.CurSecletedData == null) 
		{
			return;
		}
		int materialNum = ModifiedStatic.CurSecletedDataList.Count;

		List<DataEquipBaseItem> materialList = ModifiedStatic.CurSecletedDataList;

		// Totals restart from zero on every refresh, so repeated calls do not add up twice; an
		// empty selection shows zero.
		_costMoney = 0;
		_addExpValue = 0;
		// Example: with 3 materials and 5 slots, slots 0 to 2 are filled and add their SumMoney
		// and SumExp, and slots 3 and 4 get InitData(null).
		for (int i = 0; i < materialItemList.Count; i++) 
		{
			// Materials beyond the slot count are ignored; slots beyond the material count are
			// emptied.
			if (i < materialNum) 
			{
				// The as cast yields null for an entry that is not a DataItemForProp, and that
				// null is passed on just as the empty branch passes one.
				materialItemList[i].InitData(materialList[i] as DataItemForProp);
				
				_costMoney += materialItemList[i].SumMoney;

				_addExpValue += materialItemList[i].SumExp;
			}
			else
			{
				materialItemList[i].InitData(null);
			}
		}
		// The labels are written only after both totals are complete.
		SetCostValue();
		SetAddExp();
	}

	private void SetCostValue()
	{
		costValue.text = _costMoney + "";
	}

	private void SetAddExp()
	{
		equipAttribute.SetAddBioInfo(_addExpValue);
	}

	/// <summary>
	/// Names other than the three listed cases are ignored.
	/// </summary>
	void OnClick(GameObject gameObj)
	{
		switch (gameObj.name) 
		{
		case "btnOK":
			OnSendIntensifyEquip();
			break;
		case "btnOneKeyAdd":
			OnOneKeyAdd();
			break;
		case "btnSelectEquip":
			OnSelectEquip();
			break;
		}
	}

	/// <summary>
	/// on material number change
	/// </summary>
	/// <param name="biodata">Material data.</param>
	/// <param name="num">number.</param>
	private void OnMaterialNumChange(BiomaterialData biodata, int num)
	{
		// Adds num to the count of every selected material whose base ID equals biodata.id. An
		// entry is dropped from the shared list once its count reaches zero or less, e.g. count 1
		// with num -1 becomes 0 and is removed. All slots and totals are then rebuilt.
		List<DataEquipBaseItem> chooseMaterialList = ModifiedStatic.CurSecletedDataList;
		DataItemForProp dataProp = null;
		for (int i = 0; i < chooseMaterialList.Count; i++) 
		{
			dataProp = chooseMaterialList[i] as DataItemForProp;
			if (biodata.id == dataProp.baseItemData.baseID) 
			{
				dataProp.curItemData.number += num;
				if(dataProp.curItemData.number <= 0)
				{
					chooseMaterialList.Remove(dataProp);
				}
			}		
		}
		InitIntensifyListItem ();
	}
	
	void OnSendIntensifyEquip()
	{
		if (ModifiedStatic.CurSecletedData == null) 
		{
			return;
		}

		// Equal gold is enough. Less gold queues a localized message and sends nothing.
		if (GameProData.Inst ().player.me.gameGold < _costMoney) 
		{
			InfoQueue.I.Enqueue (LanguageManager.GetText (LanguageKey.WINLUCK_TEXT_GOLD));
			return;
		}

		// Only the summed cost is passed; the selection and the totals are left as they are.
		new NetSendIntensifyEquip(_costMoney);
	}

	/// <summary>
	/// on one key add.
	/// </summary>
	void OnOneKeyAdd()
	{
		// Replaces the shared selection rather than appending to it, then refreshes. Items beyond
		// the slot count add nothing to the totals.
		List<DataItemForProp> tmpList = GameProData.Inst().ItemsDataManager.GetMateriaItemList();

		ModifiedStatic.CurSecletedDataList.Clear();

		for (int i = 0; i < tmpList.Count; i++) 
		{
			ModifiedStatic.CurSecletedDataList.Add(tmpList[i]);
		}

		InitIntensifyListItem();
	}

	/// <summary>
	/// Sets the shared chooser state (class type 1, single choice, a new filter) before the
	/// message. With DontRequireReceiver, the message is dropped without error if no ancestor
	/// handles OpenChooseEquip.
	/// </summary>
	void OnSelectEquip()
	{
		ModifiedStatic.ChooseEquipClassType = 1;
		ModifiedStatic.isMultyType = false;

		ModifiedStatic.chooseEquipFilter = new ChooseEquipFilter();

		this.gameObject.SendMessageUpwards("OpenChooseEquip", "Select Equip" , SendMessageOptions.DontRequireReceiver);
	}
}
