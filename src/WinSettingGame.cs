/*
 * Dialog for choosing a mode and a map. Init binds both buttons, builds one ModelItem per PvP mode
 * keyed by modeStr, sets each item's callback to InitMapList, and hides the dialog. OpenView shows
 * the dialog and sends OnClick to the item registered for the given mode. InitMapList fills the
 * map grid from a reused pool of map items, using the current room's maxNum, and preselects the
 * first map. OK sends the stored mode and map ids with NetSendSetModelMap.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinSettingGame : MonoBehaviour
{
	const string speList = "Sn,Sa,Gr,Pis";
	public UIGrid mapItemContain;
	public UIGrid modelItemContain;
	public Transform cloneMapItem;
	public Transform cloneModelItem;
	public GameObject btnOk;
	public GameObject btnClose;
	int curSelectMapId;
	int curModelId;
	Dictionary<string, Transform> _list = new Dictionary<string, Transform>();
	List<Transform> _setMapItemList = new List<Transform>();
	public void Init()
	{
		UIEventListener.Get(btnOk).onClick = OnBtnClick;
		UIEventListener.Get(btnClose).onClick = OnBtnClick;
		InitModelList();
		gameObject.SetActive(false);
	}

	public void OpenView(string modelId)
	{
		// For an unknown mode the dialog stays hidden.
		if (_list.ContainsKey(modelId))
		{
			gameObject.SetActive(true);
			Transform t = _list[modelId];
			t.SendMessage("OnClick");
		}
	}

	void OnBtnClick(GameObject gameObj)
	{
		// Buttons are told apart by GameObject name, so they must be named "OKButton" and
		// "CloseButton".
		switch (gameObj.name)
		{
			case "OKButton":
				OnSendSetGame();
				break;
			case "CloseButton":
				gameObject.SetActive(false);
				break;
		}
	}


	void OnClickSetMapItem(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		SetMapItem item = obj.GetComponent<SetMapItem>();
		if (item != null)
		{
			// mapId must be a decimal integer string for int.Parse.
			curSelectMapId = int.Parse(item.mapId);
		}
	}

	private void OnSendSetGame()
	{
		gameObject.SetActive(false);
		new NetSendSetModelMap((ushort)curModelId, (ushort)curSelectMapId);
	}


	void InitModelList()
	{
		List<Modes> vList = XmlsManager.Inst.modes.pvpList;
		Modes vData = null;
		for (int i = 0; i < vList.Count; i++)
		{
			vData = vList[i];
			CreateModelItem(vData);
		}
	}

	void CreateModelItem(Modes vData)
	{
		ModelItem modelItem = null;
		Transform t = GTool.CreateCloneItem(modelItemContain.transform, cloneModelItem.transform);
		if (vData != null && t != null)
		{
			modelItem = t.GetComponent<ModelItem>();
			modelItem.SetData(vData.modeMsg, vData.modeSpriteName, vData.modeStr);
			modelItem.callback = InitMapList;
			t.name = vData.modeStr;
			// Keys come from modeStr, so each PvP mode needs a distinct modeStr or Add throws.
			_list.Add(vData.modeStr, t);
			modelItem.gameObject.SetActive(true);
		}
		else
		{
		}
	}


	void InitMapList(string modelStr)
	{
		List<XmlMap> vList = null;
		vList = XmlsManager.Inst.xmlMap.GetMapListByMode(modelStr, GameProData.Inst().curSelectRoom.maxNum + "");
		Modes vModeDate = XmlsManager.Inst.modes.getDataByModeStr(modelStr);
		// With no maps the method returns early, leaving the previous map list and curModelId
		// unchanged.
		if (vList == null || vList.Count == 0)
		{
			return;
		}
		curModelId = vModeDate.id;
		XmlMap vData = null;
		Transform t = null;
		SetMapItem setMapItem = null;
		// The pool is reused: all items are hidden and new ones are created only past the pool
		// size. With 3 pooled and 5 maps, 3 are reused and 2 created; a later mode with 2 maps
		// leaves the third hidden.
		int iListSize = _setMapItemList.Count;
		for (int i = 0; i < iListSize; i++)
		{
			_setMapItemList[i].gameObject.SetActive(false);
		}
		for (int i = 0; i < vList.Count; i++)
		{
			vData = vList[i];
			if (i >= iListSize)
			{
				CreateSetMapItem();
			}
			t = _setMapItemList[i];
			if (vData != null && t != null)
			{
				setMapItem = t.GetComponent<SetMapItem>();
				setMapItem.SetData(vData);
				setMapItem.gameObject.SetActive(true);
				// The first map starts selected, so OK works without a click.
				if (i == 0)
				{
					UIToggle check = t.GetComponent<UIToggle>();
					curSelectMapId = int.Parse(setMapItem.mapId);
					if (check != null)
					{
						check.value = true;
					}
				}
			}
		}
		mapItemContain.Reposition();
		mapItemContain.enabled = true;
	}

	void CreateSetMapItem()
	{
		Transform t = Instantiate(cloneMapItem) as Transform;
		t.parent = mapItemContain.transform;
		t.localScale = new Vector3(1, 1, 1);
		t.localPosition = new Vector3(0, 0, 0);
		// Each pooled clone reports its clicks to OnClickSetMapItem.
		UIEventListener.Get(t.gameObject).onClick = OnClickSetMapItem;
		_setMapItemList.Add(t);
	}
}
