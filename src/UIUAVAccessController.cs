/*
 * Popup that lists the ways to obtain a UAV or an item. Show resolves base data for the id. For a
 * UAV it fills the UAV preview and builds rows from the UAV UI record's moveaddress list; for any
 * other type it fills an item icon and builds rows from the item's list. Each row is stored in
 * objDic under its access id, and its button is renamed to that id so OnGotoClick can parse it
 * back. The click opens the matching HUD window, closes the UAV making and synthesis sub-panels,
 * and hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;
public class UIUAVAccessController : MonoBehaviour {

	[SerializeField]
	private GameObject UavData;
	
	[SerializeField] 
	private GameObject ItemData;

	[SerializeField]
	private UILabel DescLabel;

	[SerializeField]
	private UIScrollView ScrollView;

	[SerializeField]
	private UIGrid Grid;

	[SerializeField]
	private GameObject ItemPrefabs;

	private Dictionary<int, GameObject> objDic = new Dictionary<int, GameObject>();

	public void Show(int id = 0)
	{
		// Ids of zero or below return early and leave the popup as it was.
		if(id <= 0)
		{
			return;
		}

		// The scroll view's panel is given a depth one above this panel so its rows draw on top.
		gameObject.GetComponent<UIPanel>().depth = 150;
		ScrollView.GetComponent<UIPanel>().depth = 151;

		// Rows from the previous Show are destroyed here, because objDic.Add throws if an access
		// id is already present.
		if(objDic != null && objDic.Count >0)
		{
			ClearList();
		}

		string desc = string.Empty;
		Uibase baseData = new Uibase();
		EquipTool.GetUIBaseByID(id, ref baseData);

		if(baseData.type == CUSTOMTYPE.UAV)
		{
			ItemData.SetActive(false);
			UavData.SetActive(true);

			Uavui info = UavTool.GetUavUIByConId(id);
			if(info != null)
			{
				WinUAV.Inst.SetUAV(UavData, info, 1);
				int[] address = info.moveaddress;
				foreach (int item in address)
				{
					// The UAV route skips entries of zero or below.
					if(item <= 0) continue;
					CreateItem(item);
				}
				
				desc = info.des;
			}
		}
		else 
		{

			ItemData.SetActive(true);
			UavData.SetActive(false);

			Item conItem = XmlsManager.Inst.item.getDataById(id);
			if(conItem != null)
			{
				if(ItemData != null)
				{
					UISprite icon = ItemData.transform.FindChild("Icon").GetComponent<UISprite>();
					icon.spriteName = baseData.spriteid;
					icon.atlas = UITools.UpdateAtlas(icon.spriteName);
					icon.MakePixelPerfect();
					icon.transform.localPosition = new Vector3(0.82f, 0.82f, 0.82f);

					UISprite skillBG = ItemData.transform.FindChild("SkillBG").GetComponent<UISprite>();
					// The skill background is shown only for UAV skill materials, with its sprite
					// chosen by quality.
					if(baseData.type == CUSTOMTYPE.UAVSKILLMATERIAL)
					{
						skillBG.gameObject.SetActive(true);
						skillBG.spriteName = UITools.GetSpriteBySkill(baseData.quality);
					}
					else 
					{
						skillBG.gameObject.SetActive(false);
					}
				}
				
				desc = conItem.description;
				int[] address = conItem.moveaddress;
				foreach(int item in address)
				{
					CreateItem(item);
				}
				
			}
		}

		// desc stays empty when no UAV or item record is found.
		DescLabel.text = desc;
		Grid.enabled = true;
		Grid.Reposition();
		ScrollView.ResetPosition();

		gameObject.SetActive(true);

		// Registers Hide as the method called by the back or escape handling; Hide removes the
		// registration again.
		PhoneEscapeHandle.OpenSub(this, "Hide", null, null, HudType.WinUAV);
	}

	public void Hide()
	{
		gameObject.SetActive(false);

		PhoneEscapeHandle.RemoveSub(this);

	}

	void ClearList()
	{
		foreach (var item in objDic.Values) 
		{
			GameObject.DestroyImmediate(item);
		}

		objDic.Clear();

	}

	void CreateItem(int id)
	{
		GameObject go = Object.Instantiate(ItemPrefabs) as GameObject;
		go.SetActive(true);
		go.transform.SetParent(Grid.transform, false);

		// Text keys are built by appending the access id, so id 3 reads
		// "WINUAV_TIP_UAVACCESS_TITLE_3" and "WINUAV_TIP_UAVACCESS_DESC_3".
		go.transform.FindChild("Title").GetComponent<UILabel>().text = LanguageManager.GetText("WINUAV_TIP_UAVACCESS_TITLE_" + id);
		go.transform.FindChild("Desc").GetComponent<UILabel>().text = LanguageManager.GetText("WINUAV_TIP_UAVACCESS_DESC_" + id);

		GameObject btn = go.transform.FindChild("Btn").gameObject;
		// The button is renamed to its id so OnGotoClick can recover the id with int.Parse.
		btn.name = id.ToString();

		UIEventListener.Get(btn).onClick = OnGotoClick;

		// Each access id may appear only once per Show, because Add throws on a duplicate key.
		objDic.Add(id, go);
	}

	void OnGotoClick(GameObject go)
	{
		int id = int.Parse(go.name);

		ClosebySpecial();

		HudType type = UIHandle.GetHudType(id);

		UIManager.GetInstance().ShowWindow(type, HudType.WinUAV);
		
		// The activity window is also sent to a page through GoTo with the argument "1".
		if(type == HudType.winActivityNew)
		{
			var winActivityNew = UIManager.GetInstance().GetGameWindow(HudType.winActivityNew) as ManagerExcitingActivities ;
			winActivityNew.GoTo(new string[] { "1" });
		}

		// Hiding after navigation also drops the escape registration.
		Hide();
	}

	void ClosebySpecial()
	{
		WinUAV.Inst.UavMakeCtrl.Invoke_close();
		WinUAV.Inst.UavSynthesisCtrl.OnClose();
	}
}
