/*
 * Implements the quick-join filter dialog. Awake builds one QuickJoinModeItem per PvP mode, keyed
 * by mode id, and wires the buttons and the two state toggles. Each time the dialog is enabled,
 * the toggles are loaded from GameProData. While it is open, clicks update only a local
 * _searchList and the "all" toggle. Pressing OK writes the chosen mode ids and the wait and
 * fighting flags back to GameProData and PlayerPrefs. Cancel and Close simply hide the dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QuickJoinRoom : MonoBehaviour
{
	public UIToggle allToggle;

	public UIToggle waitToggle;

	public UIToggle fightingToggle;

	public GameObject modelItem;

	public UIGrid modelGrid;

	public GameObject btnOk;

	public GameObject btnCancenl;

	public GameObject btnClose;

	private List<Modes> _list;

	private Dictionary<string, QuickJoinModeItem> _itemList;

	private List<string> _searchList;

	private void Awake()
	{
		_itemList = new Dictionary<string, QuickJoinModeItem>();
		_searchList = new List<string>();
		InitModeList();
		EventDelegate.Add(waitToggle.onChange, OnToggle);
		EventDelegate.Add(fightingToggle.onChange, OnToggle);
		UIEventListener.Get(btnOk).onClick = OnToggleClick;
		UIEventListener.Get(btnCancenl).onClick = OnToggleClick;
		UIEventListener.Get(btnClose).onClick = OnToggleClick;
		UIEventListener.Get(allToggle.gameObject).onClick = OnToggleClick;
	}

	private void OnDestroy()
	{
		EventDelegate.Remove(waitToggle.onChange, OnToggle);
		EventDelegate.Remove(fightingToggle.onChange, OnToggle);
		UIEventListener.Get(btnOk).onClick = OnToggleClick;
		UIEventListener.Get(btnCancenl).onClick = OnToggleClick;
	}

	private void OnEnable()
	{
		InitFastJoinConfig();
	}

	private void OnToggleClick(GameObject gameObj)
	{
		string name;
		// Dispatch is by the clicked object's name: "AllMode" applies the all toggle to every
		// mode, and "OKButton" saves. "CancelButton" and "CloseButton" both hide without saving,
		// and any other name is ignored.
		if ((name = gameObj.name) != null)
		{
			if (!(name == "AllMode"))
			{
				if (!(name == "OKButton"))
				{
					if (!(name == "CancelButton"))
					{
						if (!(name == "CloseButton"))
						{
							return;
						}
					}
					base.gameObject.SetActive(false);
				}
				else
				{
					OnSaveQuickJoinConfig();
				}
			}
			else
			{
				SelectAllMode();
			}
		}
	}

	private void OnToggle()
	{
		bool value = UIToggle.current.value;
		string name = UIToggle.current.name;
		UnityEngine.Debug.Log(UIToggle.current.name + "------------------" + value);
		string text;
		if ((text = name) != null)
		{
			if (!(text == "WaitState"))
			{
				if (!(text == "FightState"))
				{
					return;
				}
			}
			StateHandle(name, value);
		}
	}

	/// <summary>
	/// Keeps at least one of the wait and fighting toggles on. For example, unchecking WaitState
	/// while FightState is off turns FightState back on, and the same holds the other way round.
	/// </summary>
	private void StateHandle(string name, bool isSelect)
	{
		if (name == "WaitState")
		{
			if (!waitToggle.value)
			{
				fightingToggle.value = true;
			}
			if (!fightingToggle.value)
			{
				waitToggle.value = true;
				return;
			}
		}
		else
		{
			if (!fightingToggle.value)
			{
				waitToggle.value = true;
			}
			if (!waitToggle.value)
			{
				fightingToggle.value = true;
				return;
			}
		}
	}

	private void InitModeList()
	{
		_list = XmlsManager.Inst.modes.pvpList;
		for (int i = 0; i < _list.Count; i++)
		{
			Modes modes = _list[i];
			Transform transform = GTool.CreateCloneItem(modelGrid.transform, modelItem.transform);
			if (modes != null && transform != null)
			{
				QuickJoinModeItem component = transform.GetComponent<QuickJoinModeItem>();
				component.SetModesName(modes.modeMsg, modes.modeSpriteName, modes.id.ToString(), modes.modeStr);
				component.callback = OnModelItemClick;
				transform.name = modes.modeStr;
				// Mode ids are the dictionary keys, so a duplicate id in pvpList would make Add
				// throw.
				_itemList.Add(modes.id.ToString(), component);
				component.gameObject.SetActive(true);
			}
		}
	}

	private void InitFastJoinConfig()
	{
		GameProData gameProData = GameProData.Inst();
		// This copies the shared list, so clicks change GameProData.searchList only when OK is pressed.
		_searchList = new List<string>(gameProData.searchList);
		int num = 0;
		// The all toggle is on when the saved list has as many entries as there are mode items.
		// For example, 6 saved ids for 6 modes turns it on.
		if (_itemList.Count == _searchList.Count)
		{
			allToggle.value = true;
		}
		else
		{
			allToggle.value = false;
		}
		foreach (string current in _itemList.Keys)
		{
			num = int.Parse(current);
			// An item is checked only if its id is non-zero and is present in the saved list.
			if (num != 0 && gameProData.searchList.Contains(num.ToString()))
			{
				_itemList[current].SetSelect(true);
			}
			else
			{
				_itemList[current].SetSelect(false);
			}
		}
		waitToggle.value = ((gameProData.isReady != 1) ? false : true);
		fightingToggle.value = ((gameProData.isFightting != 1) ? false : true);
	}

	private void OnModelItemClick(string model, bool isSelect)
	{
		if (isSelect)
		{
			if (!_searchList.Contains(model))
			{
				_searchList.Add(model);
			}
		}
		else if (_searchList.Contains(model))
		{
			_searchList.Remove(model);
		}
		// The all toggle is kept in step by count alone after each add or remove.
		if (_itemList.Count == _searchList.Count)
		{
			allToggle.value = true;
		}
		else
		{
			allToggle.value = false;
		}
	}

	private void SelectAllMode()
	{
		foreach (QuickJoinModeItem current in _itemList.Values)
		{
			if (current != null)
			{
				// Setting each item's toggle raises its onChange, so each mode goes through its
				// own weapon check and callback.
				current.SetSelect(allToggle.value);
			}
		}
	}

	private void OnSaveQuickJoinConfig()
	{
		GameProData gameProData = GameProData.Inst();
		// The saved list is rebuilt from the toggles' current states, not copied from _searchList.
		// The ids are stored comma-joined, for example "1,4,7".
		gameProData.searchList.Clear();
		gameProData.isReady = (byte)((!waitToggle.value) ? 0 : 1);
		gameProData.isFightting = (byte)((!fightingToggle.value) ? 0 : 1);
		foreach (QuickJoinModeItem current in _itemList.Values)
		{
			if (current.toggle.value)
			{
				gameProData.searchList.Add(current.Model);
			}
		}
		PlayerPrefs.SetString("FastJoinSetting", string.Join(",", gameProData.searchList.ToArray()));
		PlayerPrefs.SetInt("IsReady", gameProData.isReady);
		PlayerPrefs.SetInt("IsFightting", gameProData.isFightting);
		base.gameObject.SetActive(false);
	}
}
