/*
 * Shows one team's player slots for a match. GetItemsCount reads the current mode's capacity, Init
 * picks the grid and item prefab for that size and discards old items, and AddData fills _datas
 * keyed by player id. UpdateUI builds or reuses one PlayerItemByRoom per player plus empty slots
 * up to capacity, keyed by slot index, and Sort then lays out the grid. The timed variants key
 * items by player id and place them with CalMatchPlayerItemPos, and the coroutine adds one item
 * per frame. UpdateUI and the timed updaters use ItemPref and CurGrid as Init sets them.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class MatchVsTeamPanel : MonoBehaviour 
{
   
	public int TeamId;
	/// <summary>
	/// Player records keyed by id, so adding the same id again replaces the earlier record.
	/// </summary>
	private Dictionary<int, PlayerData> _datas = new Dictionary<int, PlayerData>();

	public GameObject CurGrid;
	public GameObject NormalGrid;

	public GameObject GVG8V8;

	public GameObject ItemPref;

	private string itemPrefPath = string.Empty;

	/// <summary>
	/// Item views: UpdateUI keys them by slot index, while UpdateUIWithoutTiming and CoUpdateUI key
	/// them by player id.
	/// </summary>
	private Dictionary<int, PlayerItemByRoom> _items = new Dictionary<int, PlayerItemByRoom>();
	private MatchSuccessPanel _manager;
	
	public Dictionary<int, PlayerData> Datas
	{
		get { return _datas; }
	}

	/// <summary>
	/// Picks the mode record by ModeName when it is neither "0" nor empty, otherwise by GameMode.
	/// It returns maxpeople, halved when sides is 0. Example: maxpeople 16 with sides 0 gives 8,
	/// and maxpeople 9 gives (int)4.5 = 4.
	/// </summary>
	public int GetItemsCount()
	{
		Modes vModes = null;
		
		if (CreateAndFastJoinManager.ModeName != "0" && CreateAndFastJoinManager.ModeName != string.Empty)
		{
			vModes = XmlsManager.Inst.modes.getDataByModeMsg(CreateAndFastJoinManager.ModeName);
		}
		else
		{
			//判断模式获取人数
			vModes = XmlsManager.Inst.modes.getDataByModeStr(CreateAndFastJoinManager.GameMode);
		}
		
		int vMaxCount = vModes.maxpeople;
		if (vModes.sides == 0)
		{
			vMaxCount = (int)(vModes.maxpeople * 0.5f);
		}
		return vMaxCount;
	}

	void Start () 
	{
		UpdateUI();
	}

	public void Init(MatchSuccessPanel manager)
	{
		int vCount = GetItemsCount();
		// A capacity of exactly 8 selects the GVG8V8 grid with the small item prefab; every other
		// capacity uses the normal grid.
		if (vCount == 8)
		{
			CurGrid = GVG8V8;
			itemPrefPath = "Hud/PlayerItem_S";
		}
		else
		{
			CurGrid = NormalGrid;
			itemPrefPath = "Hud/PlayerItem";
		}

		ItemPref = Resources.Load<GameObject>(itemPrefPath);
		// Deactivating the loaded prefab makes new instances start inactive until ItemPos or the
		// timed updaters activate them under the grid.
		ItemPref.gameObject.SetActive(false);

		this._manager = manager;
		if (_items != null)
		{
			foreach (KeyValuePair<int,PlayerItemByRoom> keyValue in _items)
			{
				if (keyValue.Value != null)
				{
					keyValue.Value.gameObject.SetActive(false);
					GameObject.Destroy(keyValue.Value.gameObject);
				}
			}
		}
		// The old item objects were destroyed above, so the map is replaced to drop those
		// references before new items are made.
		_items = new Dictionary<int, PlayerItemByRoom>();
		_items.Clear();
		ClearData();
	}

	/// <summary>
	/// Same reset as Init(MatchSuccessPanel), but the stored manager is left unchanged.
	/// </summary>
	public void Init()
	{
		int vCount = GetItemsCount();
		if (vCount == 8)
		{
			CurGrid = GVG8V8;
			itemPrefPath = "Hud/PlayerItem_S";
		}
		else
		{
			CurGrid = NormalGrid;
			itemPrefPath = "Hud/PlayerItem";
		}

		ItemPref = Resources.Load<GameObject>(itemPrefPath);
		ItemPref.gameObject.SetActive(false);
			
		if (_items != null)
		{
			foreach (KeyValuePair<int,PlayerItemByRoom> keyValue in _items)
			{
				if (keyValue.Value != null)
				{
					keyValue.Value.gameObject.SetActive(false);
					GameObject.Destroy(keyValue.Value.gameObject);
				}
			}
		}
		_items = new Dictionary<int, PlayerItemByRoom>();
		_items.Clear();
		ClearData();
	}

	public void AddData(PlayerData data)
	{
		_datas[data.id] = data;
	}

	public void ClearData()
	{
		_datas.Clear();
	}

	/// <summary>
	/// Players fill slots 0..n-1 in the dictionary's enumeration order, and the remaining slots up
	/// to capacity get null data as empty slots. Example: capacity 5 with 2 players fills slots 0–1
	/// and leaves 2–4 empty. With more players than capacity, every player still gets a slot and no
	/// empty slot is added.
	/// </summary>
	public void UpdateUI()
	{
		int vMaxCount= GetItemsCount();
		
		int vitemCount = 0;
		foreach (KeyValuePair<int, PlayerData> item in _datas)
		{
			GameObject _itemObj = null;
			_itemObj = CreateItem(vitemCount);
			
			ItemPos(_itemObj);
			PlayerItemByRoom _itembyroom = _itemObj.GetComponent<PlayerItemByRoom>();
			_itembyroom.UpdateUI(item.Value, FightTeam.TeamA);
			_items[vitemCount] = _itembyroom;
			vitemCount++;
		}

		for (int j = vitemCount; j < vMaxCount; j++)
		{
			GameObject _itemObj = null;
			_itemObj = CreateItem(j);
			
			ItemPos(_itemObj);
			PlayerItemByRoom _itembyroom = _itemObj.GetComponent<PlayerItemByRoom>();
			_itembyroom.UpdateUI(null, FightTeam.TeamA);
			_items[j] = _itembyroom;
		}
		
		Sort();
	}
	
	 /// <summary>
	 /// Reuses the item already stored at this slot index; otherwise it instantiates a new one from
	 /// ItemPref.
	 /// </summary>
	 GameObject  CreateItem(int index)
	{
		GameObject itemObj = null;
		if (!_items.ContainsKey(index))
		{
			itemObj = UnityEngine.GameObject.Instantiate(ItemPref.gameObject) as GameObject;
		}
		else
		{
			itemObj = _items[index].gameObject;
		}
		return itemObj;
	}

	void ItemPos(GameObject obj)
	{
		// Reparenting keeps world transforms, so scale and local position are reset to fit the
		// grid.
		obj.transform.parent = CurGrid.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = Vector3.zero;
		obj.gameObject.SetActive(true);
	}

	#region createByTimmer

	/// <summary>
	/// Starts CoUpdateUI, which adds one item per frame.
	/// </summary>
	public void UpdateeUITiming()
	{
		StartCoroutine(CoUpdateUI());
	}

	public void UpdateUIWithoutTiming()
	{
		int index = 0;
		foreach (KeyValuePair<int, PlayerData> item in _datas)
		{
			GameObject _itemObj = null;
			if (!_items.ContainsKey(item.Value.id))
			{
				_itemObj = GameObject.Instantiate(ItemPref.gameObject) as GameObject;
			}
			else
			{
				_itemObj = _items[item.Value.id].gameObject;
			}
			
			_itemObj.transform.parent = CurGrid.transform;
			_itemObj.transform.localScale = Vector3.one;
			// Items are spaced 188 units apart along x, so index 2 sits at x = 376.
			_itemObj.transform.localPosition = CalMatchPlayerItemPos(index);
			
			_itemObj.gameObject.SetActive(true);
			
			PlayerItemByRoom _itembyroom = _itemObj.GetComponent<PlayerItemByRoom>();
			_itembyroom.UpdateUI(item.Value, FightTeam.TeamA);
			_items[item.Value.id] = _itembyroom;
			index++;
		}
	}

	/// <summary>
	/// Builds a standalone item from the given prefab under obj; it is not added to _items.
	/// </summary>
	public PlayerItemByRoom CreateItem(GameObject obj, GameObject labGameobj)
	{
		GameObject labobj = GameObject.Instantiate(labGameobj)as GameObject;
		PlayerItemByRoom item = labobj.GetComponent<PlayerItemByRoom>();
		item.transform.parent = obj.transform;
		item.transform.localScale = Vector3.one;
		item.gameObject.SetActive(true);
		return item;
	}


	IEnumerator CoUpdateUI()
	{
		var index = 0;
		foreach (KeyValuePair<int, PlayerData> item in _datas)
		{
			GameObject _itemObj = null;
			if (!_items.ContainsKey(item.Value.id))
			{
				_itemObj = GameObject.Instantiate(ItemPref.gameObject) as GameObject;
			}
			else
			{
				_itemObj = _items[item.Value.id].gameObject;
			}

			_itemObj.transform.parent = CurGrid.transform;
			_itemObj.transform.localScale = Vector3.one;
			_itemObj.transform.localPosition = CalMatchPlayerItemPos(index);
			
			_itemObj.gameObject.SetActive(true);

			PlayerItemByRoom _itembyroom = _itemObj.GetComponent<PlayerItemByRoom>();
			_itembyroom.UpdateUI(item.Value, FightTeam.TeamA);
			_items[item.Value.id] = _itembyroom;
			index++;
			// Yielding after each item spreads creation over frames, one item per frame.
			yield return 0;
		}
	}
	#endregion

	//清除界面物体
	public void ClearUI()
	{
		List<GameObject> vDestroyObjList = new List<GameObject>();
		// Children are collected first so the grid's child list is not altered while it is being
		// enumerated.
		foreach (Transform vChild in CurGrid.transform)
		{
			vDestroyObjList.Add(vChild.gameObject);
		}
		// Detaching takes the children out of the grid at once, since Unity destroys objects only
		// later in the frame.
		CurGrid.transform.DetachChildren();

		for (int i = 0; i < vDestroyObjList.Count; ++i)
		{
			vDestroyObjList[i].SetActive(false);

			GameObject.DestroyObject(vDestroyObjList[i]);
		}

		_items.Clear();
	}

	/// <summary>
	/// Places the grid by item count. With 0–1 items it stays put, except in "Sath" mode, where it
	/// moves to zero. With 2–5 items it goes to x -375; with 6–7 to x -390 and with 8 or more to
	/// (-314, -45), both scaled to 0.84.
	/// </summary>
	private void Sort()
	{
		float _pos = 0;
		float _space = 188;
		float tempPos = _pos;

		CurGrid.transform.localScale = Vector3.one;
		if (_items.Count <= 1)
		{
			if (CreateAndFastJoinManager.GameMode == "Sath")
			{
				CurGrid.transform.localPosition = Vector3.zero;

				for (int i = 0; i < _items.Count; i ++)
				{
					if (i > 0)
					{
						_items[i].gameObject.SetActive(false);
					}
				}
			}
		}
		else
		{
			CurGrid.transform.localPosition = new Vector3(-375, 0, 0);

			if(_items.Count >= 8)
			{
				CurGrid.transform.localPosition = new Vector3(-314, -45, 0);
				CurGrid.transform.localScale = new Vector3(0.84f,0.84f,0.84f);
			}
			else if(_items.Count >= 6)
			{
				CurGrid.transform.localPosition = new Vector3(-390, 0, 0);
				CurGrid.transform.localScale = new Vector3(0.84f,0.84f,0.84f);
			}
		}
		
		// With fewer than 8 items they are placed 188 apart from x = 0 in enumeration order; with
		// 8 or more, placement is left to the UIGrid.
		if(_items.Count < 8)
		{
			foreach (KeyValuePair<int,PlayerItemByRoom> keyValue in _items)
			{
				if (keyValue.Value != null)
				{
					keyValue.Value.transform.localPosition = new Vector3(tempPos,0,0);
					tempPos = tempPos + _space;
				}
			}
		}
		

		StartCoroutine(Reposition());
	}
	
	public Vector3 CalMatchPlayerItemPos(int index)
	{
		float vWidth = 188;
		return new Vector3(1 * vWidth * index, 0, 0);
	}
	
	
	/// <summary>
	/// Waits one frame, then enables the UIGrid on GVG8V8 and repositions it.
	/// </summary>
	private IEnumerator Reposition()
	{
		yield return 0;
		GVG8V8.GetComponent<UIGrid>().enabled = true;
		GVG8V8.GetComponent<UIGrid>().Reposition();
	}
}
