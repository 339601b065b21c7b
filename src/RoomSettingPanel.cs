/*
 * Drives the room settings dialog. RoomSettingPanel holds the pending mode and map ids and wires
 * up a WinRoomModelManager mode list and a RoomMapSelectPanel map grid. Picking a mode reaches
 * ModeChangeCallBack, which rebuilds the map items from that mode's modeMap ids. Clicking a map
 * item calls Select, which writes CurMapId. The OK button checks that a map is chosen and that the
 * mode's weapon passes the equipment check, then sends the two ids with NetSendSetModelMap. Each
 * panel's Init must run before its items are clicked, because the items report back through the
 * manager it stores.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds one toggle item per map of the chosen mode under a UIGrid and reports the clicked map
/// back to the owning RoomSettingPanel.
/// </summary>
public class RoomMapSelectPanel : MonoBehaviour
{


	public GameObject _itemPref;
	public UIGrid Grid;
	private List<RoomSelectMapItem> _items;
	public UIScrollView scrollView;
	private Modes _modeData;
	private RoomSettingPanel _manager;
	private RoomSelectMapItem _curSelectItem;

	public List<RoomSelectMapItem> Items
	{
		get { return _items; }
	}

	public RoomSettingPanel Manager
	{
		get { return _manager; }
	}

	//游戏初始模式更新列表
	public void Init(RoomSettingPanel manager)
	{
		_manager = manager;
		// The template stays hidden, so clones made from it start inactive and are only shown in
		// Reposition.
		_itemPref.gameObject.SetActive(false);

		UIPanel panel = scrollView.gameObject.GetComponent<UIPanel>();
		if (panel != null)
		{
			// Depth 62 matches the mode list depth set in RoomSettingPanel.Init, one layer group
			// above the settings panel at 60.
			panel.depth = 62;
		}
	}

	//点击更新列表
	public void UpdateUI(Modes modeData)
	{
		_modeData = modeData;
		_itemPref.gameObject.SetActive(false);
		// Items from the previous mode are destroyed and removed one at a time; entries that
		// already compare to null through Unity's overloaded equality are only removed from the
		// list.
		if (_items != null)
		{
			while (_items.Count > 0)
			{
				RoomSelectMapItem ri = _items[0];
				if (ri != null)
				{
					Destroy(_items[0].gameObject);
				}
				_items.RemoveAt(0);
			}
		}
		_items = new List<RoomSelectMapItem>();
		int[] maps = _modeData.modeMap;
		// Ids are turned into strings because getDataById looks maps up by string key, for example
		// 3 becomes "3".
		List<string> listMapId = new List<string>();
		for (int i = 0; i < maps.Length; i++)
		{
			listMapId.Add(maps[i] + "");
		}
		for (int i = 0; i < listMapId.Count; i++)
		{
			XmlMap map = XmlsManager.Inst.xmlMap.getDataById(listMapId[i]);
			// An id with no map record still gets an item: a blank XmlMap has fixed values written
			// into slots 3 and 9 of its copied field array.
			if (map == null)
			{
				map = new XmlMap();
				object[] copy = map.CopyTo();
				copy[3] = "maps_randonmap";
				copy[9] = 1;
				map.CopyFrom(copy);
			}
			// Maps whose open value is 2 get no item.
			if (map.open == 2)
				continue;
			CreateMapItem(map);
		}
		// Layout waits 0.2 s, by which time the deferred Destroy of the old items has removed them
		// from the grid, so only the new, still inactive clones are activated and positioned.
		Invoke("Reposition", 0.2f);
	}

	public void CreateMapItem(XmlMap data)
	{
		GameObject child = (GameObject)Instantiate(_itemPref.gameObject);
		RoomSelectMapItem item = child.GetComponent<RoomSelectMapItem>();
		item.transform.parent = Grid.transform;
		Grid.AddChild(item.transform);
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.Init(this);
		item.UpdateUI(data);
		_items.Add(item);
	}

	public void Reposition()
	{
		// Activates every item, then lays out the grid and resets the scroll view so the list
		// starts at its beginning.
		foreach (RoomSelectMapItem ri in _items)
		{
			ri.gameObject.SetActive(true);
		}
		Grid.Reposition();
		scrollView.ResetPosition();
	}

	public RoomSelectMapItem CurSelectItem
	{
		get { return _curSelectItem; }
	}

	/// <summary>
	/// Only records the choice; nothing is sent until the OK button. The cast keeps the low 16
	/// bits, so an id of 70000 becomes 4464.
	/// </summary>
	public void Select(RoomSelectMapItem item)
	{
		_curSelectItem = item;
		_manager.CurMapId = (ushort)_curSelectItem.Data.id;
	}
}



/// <summary>
/// Builds one toggle per PvP mode and, on selection, stores the mode id in the manager and rebuilds
/// the map list for that mode.
/// </summary>
public class RoomModeSelectPanel : MonoBehaviour
{
	public GameObject _itemPref;
	public UIGrid Grid;

	private RoomSettingPanel _manager;
	private List<RoomSelectModeItem> _items;
	private RoomSelectModeItem _curSelectItem;


	public List<RoomSelectModeItem> Items
	{
		get { return _items; }
	}

	//游戏初始创建模式
	public void Init(RoomSettingPanel manager)
	{
		_manager = manager;
		_itemPref.gameObject.SetActive(false);
		// The null check makes repeated Init calls only refresh the manager reference instead of
		// creating a second set of items.
		if (_items == null)
		{
			_items = new List<RoomSelectModeItem>();


			//从modes获取模式列表
			var modelist = XmlsManager.Inst.modes.pvpList;
			for (int i = 0; i < modelist.Count; i++)
			{
				// Modes whose modeStr is "Bot" get no item.
				if (modelist[i].modeStr != "Bot")
				{
					CreateModelItem(modelist[i]);
				}
			}
		}
	}

	public void CreateModelItem(Modes data)
	{
		GameObject child = (GameObject)Instantiate(_itemPref.gameObject);
		//通过modes数据创建item
		RoomSelectModeItem item = child.GetComponent<RoomSelectModeItem>();
		item.transform.parent = Grid.transform;
		Grid.AddChild(item.transform);
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.gameObject.SetActive(true);
		item.Init(this);
		item.UpdateUI(data);
		_items.Add(item);
		// The grid is laid out again after each addition, so it is in order once the last item is
		// created.
		Grid.Reposition();
	}

	public RoomSelectModeItem CurSelectItem
	{
		get { return _curSelectItem; }
	}

	public void SelectMode(RoomSelectModeItem item)
	{
		_curSelectItem = item;
		_manager.CurModeId = (ushort)_curSelectItem.Data.id;
		Modes currentmode = XmlsManager.Inst.modes.getDataById(_manager.CurModeId + "");
		// Rebuilding the map panel destroys the map items of the previously selected mode.
		_manager.MapSelectPanel.UpdateUI(_curSelectItem.Data);
	}

	/// <summary>
	/// Selects the first item whose Data.id matches and also turns its toggle on; does nothing
	/// before Init has built the list or when no item matches.
	/// </summary>
	public void SelectMode(ushort modeId)
	{
		if (_items == null)
		{
			return;
		}
		foreach (RoomSelectModeItem item in _items)
		{
			if (item.Data.id == modeId)
			{
				SelectMode(item);
				item.Toggle.value = true;
				break;
			}
		}
	}

}

/// <summary>
/// A single map entry that shows the map's minimap sprite and forwards a click to its panel, which
/// needs Init to have run first.
/// </summary>
public class RoomSelectMapItem : MonoBehaviour
{

	public UIToggle Toggle;
	public UISprite MapSprite;
	private RoomMapSelectPanel _manager;
	private XmlMap _data;

	public UILabel PeopleLbl;

	public XmlMap Data{
		get { return _data; }
	}

	public void Init(RoomMapSelectPanel manager)
	{
		_manager = manager;
	}

	public void UpdateUI(XmlMap data)
	{
		_data = data;
		// The atlas is switched before the sprite name is set, so the name is resolved in the
		// atlas that contains it.
		MapSprite.atlas = UITools.UpdateAtlas(_data.minimapName);
		MapSprite.spriteName = _data.minimapName;
	}

	public void Invoke_Select()
	{
		_manager.Select(this);
	}
}


/// <summary>
/// A single mode entry that shows the mode's label and icon and forwards a click to its panel.
/// </summary>
public class RoomSelectModeItem : MonoBehaviour
{

	public UIToggle Toggle;
	public UILabel ModelLabel;
	public UISprite ModelIcon;
	private RoomModeSelectPanel _manager;

	private Modes _data;

	public Modes Data
	{
		get
		{
			return _data;
		}
	}


	//游戏初始创建
	public void Init(RoomModeSelectPanel manager)
	{
		_manager = manager;
	}

	//通过modes初始化数据
	public void UpdateUI(Modes data)
	{
		_data = data;
		ModelLabel.text = _data.modeMsg;
		ModelIcon.spriteName = _data.modeSpriteName;
		// Resizes the icon to the native size of the newly assigned sprite.
		ModelIcon.MakePixelPerfect();
	}

	//点击回调
	public void Invoke_Select()
	{
		_manager.SelectMode(this);
	}
}

/// <summary>
/// CurModeId and CurMapId hold the pending choice; only Invoke_OkButton sends them.
/// </summary>
public class RoomSettingPanel : MonoBehaviour
{
	public ushort CurModeId;
	public ushort CurMapId;
	public RoomMapSelectPanel MapSelectPanel;
	public WinRoomModelManager ModeListManager;

	List<ChangeMapItem> _mapItemListPools;
	List<ChangeMapItem> _mapItemList = new List<ChangeMapItem>();
	List<XmlMap> _mapList;

	//游戏初始创建
	public void Init()
	{
		MapSelectPanel.Init(this);
		// Zero means no mode is chosen yet, so the mode whose modeStr is "Ath" is used as the
		// default.
		if (CurModeId == 0)
		{
			CurModeId = (ushort)XmlsManager.Inst.modes.getDataByModeStr("Ath").id;
		}
		InitModeList();
		//全局层级设置
		UIPanel panel = gameObject.GetComponent<UIPanel>();
		if (panel != null)
		{
			// The settings panel draws at 60 and the mode list at 62, so the list renders above
			// the panel.
			panel.depth = 60;
		}
		panel = ModeListManager.gameObject.GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.depth = 62;
		}
	}

	//点击确定按钮
	public void Invoke_OkButton()
	{
		// Without a selected map a localized prompt is queued and the panel stays open.
		if (MapSelectPanel.CurSelectItem == null)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_SELECT_MAP));
			return;
		}

		Modes modes = XmlsManager.Inst.modes.getDataById(CurModeId.ToString());
		if (modes != null)
		{
			int weaponId = modes.weapons;
			int[] weaponids = new int[]{weaponId};
            // The mode's weapon is selected before the check; a null result from CheckCondition
            // blocks creation with a prompt and keeps the panel open.
            GameProData.Inst().equipList.BattleSelectWeaponByMode(weaponId);
            if (GameProData.Inst().equipList.CheckCondition(weaponids, false) == null)
			{
				InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_CUR_MAP_NO_ENTER));
				return;
			}
            
		}

		// The panel closes first, then the map id is read again from the selected item and both
		// ids are passed to a new NetSendSetModelMap.
		ClosePanel();
		CurMapId = (ushort)MapSelectPanel.CurSelectItem.Data.id;
		new NetSendSetModelMap(CurModeId, CurMapId);
	}

	public void OpenPanel()
	{
		// Init runs on every opening, so the mode list is set up again each time the panel is
		// shown.
		Init();
		gameObject.SetActive(true);
	}

	public void ClosePanel()
	{
		gameObject.SetActive(false);
	}


	#region 设置ModelList

	//以下 -> 模式列表

	//初始化模式列表相关按钮
	void InitModeList()
	{
		ModeListManager.Init(ModeChangeCallBack, false);
	}

	//回调模式更换
	public void ModeChangeCallBack(Modes data, Modelist modelist)
	{
		string tmodeid = data.modeStr;
		// The map list is rebuilt before the new mode id is stored.
		ShowMapListByMode(data);
		CurModeId = (ushort)data.id;
	}

	//根据修改的Mode显示地图列表
	void ShowMapListByMode(Modes modes)
	{
		MapSelectPanel.UpdateUI(modes);
	}

	//创建模式时，默认选择第一个地图
	public void ClickDefaultItem(Modes mode)
	{
		foreach (ChangeMapItem item in _mapItemList)
		{
			if (item.Data.id == 0 || item != null)
			{
				OnClickByMapItem(item);
				break;
			}
		}
	}

	//初始化地图列表时 -> 动态创建后的回调函数
	public void OnClickByMapItem(ChangeMapItem changeMapItem)
	{
		// Matches by Data.id, so the clicked entry ends up as the only one toggled on and
		// highlighted, and the matched item's game object name, not its id, is stored as
		// CreateAndFastJoinManager.CurMapId.
		for (int i = 0; i < _mapItemList.Count; i++)
		{
			if (_mapItemList[i].Data.id == changeMapItem.Data.id)
			{
				_mapItemList[i].toggle.value = true;
				_mapItemList[i].ChangeColor(true);
				CreateAndFastJoinManager.CurMapId = _mapItemList[i].gameObject.name;
			}
			else
			{
				_mapItemList[i].toggle.value = false;
				_mapItemList[i].ChangeColor(false);
			}
		}
	}
	#endregion
}
