/*
 * Equip-comparison window for one owned UAV. It shows that UAV, looked up by server id, beside the
 * UAV currently in the chosen equip group, with names, power and twelve PVE/PVP attribute rows and
 * their differences. Menu toggles switch between base values and the UAV's preview entry, and
 * EquipGroup toggles pick the group. Both kinds of toggle parse their name as an integer and call
 * Refresh when the value changes. Show wires the listeners on first use, resets the toggles and
 * refreshes. Confirm checks that the group is unlocked, then sends the UAV's server id with the
 * group's resolved position and closes.
 */
using UnityEngine;
using Combat;

public class UIUAVEquipController : MonoBehaviour
{
	[SerializeField]
	private UIToggle[] Menu;			// 显示样式
	[SerializeField]
	private UIToggle[] EquipGroup;		// 装备组
	[SerializeField]
	private UIToggle DefaultSelect;		// 默认选中

	[SerializeField]
	private UILabel UavName;			// Uav名称
	[SerializeField]
	private UILabel NextUavName;		// 下一个Uav名称
	[SerializeField]
	private GameObject UavObj;			// Uav节点
	[SerializeField]
	private GameObject NextUavObj;		// 下一个Uav节点
	[SerializeField]
	private GameObject Empty;			// 空
	[SerializeField]
	private UILabel CurFight;			// 当前战力
	[SerializeField]
	private UILabel NextFight;			// 下一个战力
	[SerializeField]
	private GameObject Pve;				// pve属性
	[SerializeField]
	private GameObject Pvp;				// pvp属性
	[SerializeField]
	private GameObject AttrItem;		// 属性预设
	[SerializeField]
	private UIButton ConfirmBtn;		// 确定按钮
	[SerializeField]
	private UIButton CloseBtn;			// 取消按钮

	/// <summary>
	/// Server id of the UAV being equipped; Refresh looks it up in ServerEquipData.
	/// </summary>
	int _id;							// Uav静态Id
	int _perEquipId;					// 前一个装上的装备
	/// <summary>
	/// True until the first Show, so toggle and button listeners are registered only once.
	/// </summary>
	bool Start = true;					// 开始
	/// <summary>
	/// 1 shows current values, 2 shows the preview entry; set from a Menu toggle's name.
	/// </summary>
	int _type = 1;						// 当前类型
	/// <summary>
	/// 1-based group index; Refresh reads slot _equipGroup - 1 of the UAV group list.
	/// </summary>
	int _equipGroup = 1;				// 装备组

	/// <summary>
	/// One row per attribute in Refresh's fixed 12-entry order, created lazily and then reused.
	/// </summary>
	GameObject[] attrObj = new GameObject[12];			// 属性预设数组

	#region 属性

	/// <summary>
	/// 装备替换的serverId
	/// </summary>
	/// <value>The PreEquip.</value>
	public int PerEquipId
	{
		// Server id of the UAV in the selected group at the last Refresh, or 0 when that slot is
		// empty.
		get { return _perEquipId; }
	}

	#endregion

	#region 方法

	/// <summary>
	/// 显示界面
	/// </summary>
	/// <param name="id">Uav静态Id</param>
	public void Show(int id)
	{
		gameObject.SetActive(true);
		if (Start)
		{
			Start = false;
			foreach(UIToggle toggle in Menu)
			{
				EventDelegate.Add(toggle.onChange, MenuChange);
			}
			foreach (UIToggle toggle in EquipGroup)
			{
				EventDelegate.Add(toggle.onChange, EquipGroupChange);
			}
			EventDelegate.Add(ConfirmBtn.onClick, OnConfirmClick);
			EventDelegate.Add(CloseBtn.onClick, () => 
			{ 
				Hide();
			});
		}
		_id = id;
		// Setting these toggles may fire the change handlers, which refresh only when a value
		// changed; Refresh runs here in either case.
		Menu[0].value = true;
		DefaultSelect.value = true;
		Refresh();
	}

	/// <summary>
	/// 隐藏界面
	/// </summary>
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void MenuChange()
	{
		UIToggle toggle = UIToggle.current;
		// Toggles also fire when turned off, so only the one turned on is handled. Its GameObject
		// name must parse as an integer, or int.Parse throws.
		if (toggle.value)
		{
			int type = int.Parse(toggle.name);
			if (_type != type)
			{
				_type = type;
				Refresh();
			}
		}
	}

	void EquipGroupChange()
	{
		UIToggle toggle = UIToggle.current;
		if (toggle.value)
		{
			// Same rule as MenuChange: the toggle's name is the group number.
			int equipGroup = int.Parse(toggle.name);
			if (_equipGroup != equipGroup)
			{
				_equipGroup = equipGroup;
				Refresh();
			}
		}
	}

	void Refresh()
	{
		// 当前
		CSEquipData curCsData = ServerEquipData.Inst().GetCsEquipDataById(_id);
		int curXmlId = 0;
		int curLevel = 0;
		if(curCsData != null)
		{
			// 基础
			if (_type == 1)
			{
				curXmlId = curCsData.vXmlId;
				curLevel = curCsData.gunLevel;
			}
			// 预览
			else if (_type == 2)
			{
				// Preview works on a clone so the server record is untouched. The xml id is
				// swapped for the preview entry, and the level is set to that entry's needed level
				// when it exists; otherwise the current level is kept.
				CSEquipData curPreCsData = curCsData.Clone();
				Uavui curUiData = UavTool.GetUavUIByConId(curCsData.vXmlId);
				curPreCsData.vXmlId = curUiData.preview;
				Uavui curPreUiData = UavTool.GetUavUIByConId(curUiData.preview);
				if (curPreUiData != null)
				{
					curPreCsData.gunLevel = curPreUiData.needlevel;
				}
				curXmlId = curPreCsData.vXmlId;
				curLevel = curPreCsData.gunLevel;
			}
		}
		else
		{
			return;
		}
		// UAV
		Uavui curUavUI = UavTool.GetUavUIByConId(curXmlId);
		UavName.text = UIHandle.GetUavAdvancedColor(curUavUI.advanced, curUavUI.name);
		WinUAV.Inst.SetUAV(UavObj, curXmlId, curLevel);
		// 战力
		CurFight.text = UavTool.GetUavFight(curCsData.ServerId, curXmlId, curLevel).ToString();
		// 下一个
		string nextName = "--";
		string nextFight = "--";
		int nextXmlId = 0;
		int nextLevel = 0;
		// Default row used when the group slot is empty, so the attribute calls below still have
		// values.
		Uavui nextUavUI = new Uavui();
		int[] gunGroup = GameProData.Inst().equipList.GetUavList();
		// The UAV currently in the chosen group; group 1 reads index 0 of the list.
		CSEquipData nextCsData = ServerEquipData.Inst().GetCsEquipDataById(gunGroup[_equipGroup - 1]);
		if (nextCsData != null)
		{
			_perEquipId = nextCsData.ServerId;
			Empty.SetActive(false);
			NextUavObj.SetActive(true);
			// 基础
			if(_type == 1)
			{
				nextXmlId = nextCsData.vXmlId;
				nextLevel = nextCsData.gunLevel;
			}
			// 预览
			else if (_type == 2)
			{
				CSEquipData nextPreCsData = nextCsData.Clone();
				Uavui nextUiData = UavTool.GetUavUIByConId(nextCsData.vXmlId);
				nextPreCsData.vXmlId = nextUiData.preview;
				Uavui nextPreUiData = UavTool.GetUavUIByConId(nextUiData.preview);
				if (nextPreUiData != null)
				{
					nextPreCsData.gunLevel = nextPreUiData.needlevel;
				}
				nextXmlId = nextPreCsData.vXmlId;
				nextLevel = nextPreCsData.gunLevel;
			}
			// UAV
			nextUavUI = UavTool.GetUavUIByConId(nextXmlId);
			nextName = UIHandle.GetUavAdvancedColor(nextUavUI.advanced, nextUavUI.name);
			WinUAV.Inst.SetUAV(NextUavObj, nextXmlId, nextLevel);
			// 战力
			nextFight = UavTool.GetUavFight(nextCsData.ServerId, nextXmlId, nextLevel).ToString();
		}
		else
		{
			// Empty slot: the placeholder shows instead of the next-UAV node, and PerEquipId
			// becomes 0.
			_perEquipId = 0;
			Empty.SetActive(true);
			NextUavObj.SetActive(false);
		}
		NextUavName.text = nextName;
		NextFight.text = nextFight;
		// 属性
		UavAttr[] attrArray = new UavAttr[12];
		// PVE的Attr
		attrArray[0] = GetAttr(1, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURTPLUS), 1,
			UavTool.GetAttrValue(curLevel, curUavUI.hurtplus, curUavUI.hurtplusup), 
			UavTool.GetAttrValue(nextLevel, nextUavUI.hurtplus, nextUavUI.hurtplusup));
		attrArray[1] = GetAttr(1, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HPPLUS), 1,
			UavTool.GetAttrValue(curLevel, curUavUI.hpplus, curUavUI.hpplusup), 
			UavTool.GetAttrValue(nextLevel, nextUavUI.hpplus, nextUavUI.hpplusup));
		attrArray[2] = GetAttr(1, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT), 2,
			UavTool.GetAttrValue(curLevel, curUavUI.hurt, curUavUI.hurtup), 
			UavTool.GetAttrValue(nextLevel, nextUavUI.hurt, nextUavUI.hurtup));
		attrArray[3] = GetAttr(1, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP), 2,
			UavTool.GetAttrValue(curLevel, curUavUI.hp, curUavUI.hpup), 
			UavTool.GetAttrValue(nextLevel, nextUavUI.hp, nextUavUI.hpup));
		attrArray[4] = GetAttr(1, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM), 2,
			UavTool.GetAttrValue(curLevel, curUavUI.maxclipnum, curUavUI.maxclipnumup), 
			UavTool.GetAttrValue(nextLevel, nextUavUI.maxclipnum, nextUavUI.maxclipnumup));
		// PVP的Attr
		attrArray[5] = GetAttr(2, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPDAMAGE), 1, 
			curUavUI.pvpdamage, nextUavUI.pvpdamage);
		attrArray[6] = GetAttr(2, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPWEIGHT), 1, 
			curUavUI.pvpweight, nextUavUI.pvpweight);
		attrArray[7] = GetAttr(2, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPFSPEED), 1, 
			curUavUI.pvpfspeed, nextUavUI.pvpfspeed);
		attrArray[8] = GetAttr(2, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_PVPHP), 1, 
			curUavUI.pvphp, nextUavUI.pvphp);
		attrArray[9] = GetAttr(2, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HP), 2,
			UavTool.GetAttrValue(curLevel, curUavUI.pvpuavhp, curUavUI.pvpuavhpup), 
			UavTool.GetAttrValue(nextLevel, nextUavUI.pvpuavhp, nextUavUI.pvpuavhpup));
		attrArray[10] = GetAttr(2, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_HURT), 2,
			UavTool.GetAttrValue(curLevel, curUavUI.pvpuavhurt, curUavUI.pvpuavhurtup), 
			UavTool.GetAttrValue(nextLevel, nextUavUI.pvpuavhurt, nextUavUI.pvpuavhurtup));
		attrArray[11] = GetAttr(2, LanguageManager.GetText(LanguageKey.WINUAV_ATTR_MAXCLIPNUM), 2,
			UavTool.GetAttrValue(curLevel, curUavUI.maxclipnum, curUavUI.maxclipnumup), 
			UavTool.GetAttrValue(nextLevel, nextUavUI.maxclipnum, nextUavUI.maxclipnumup));
		// 刷新Attr
		int attrIndex = 0;
		// Entries 0–4 are PVE (type 1) and entries 5–11 are PVP (type 2). Growth stats come from
		// UavTool.GetAttrValue with the level; plain PVP stats are read directly.
		foreach (UavAttr attr in attrArray)
		{
			GameObject obj = attrObj[attrIndex];
			if (obj == null)
			{
				// A row's parent is chosen only when the row is created, from its entry's type;
				// this stays correct because the array order never changes.
				obj = Instantiate(AttrItem) as GameObject;
				Transform parent = null;
				if (attr.type == 1)
				{
					parent = Pve.transform;
				}
				else if (attr.type == 2)
				{
					parent = Pvp.transform;
				}
				obj.transform.SetParent(parent, false);
				attrObj[attrIndex] = obj;
			}
			// Rows with subType 2 use the drone icon; all other rows use the default icon.
			string icon = "comm_1_icon_manattr";
			if (attr.subType == 2)
			{
				icon = "comm_1_icon_droneattr";
			}
			// Each row's child nodes are found by name: Icon, Name, curValue, nextValue and
			// compareValue.
			obj.transform.Find("Icon").GetComponent<UISprite>().spriteName = icon;
			obj.transform.Find("Name").GetComponent<UILabel>().text = attr.name;
			obj.transform.Find("curValue").GetComponent<UILabel>().text = WinUAV.Inst.GetAttrStr(attr.name, attr.lastValue, attr.type);
			// 下个值和对比值
			string nextValue = "--";
			string compare = string.Empty;
			// With no UAV in the group, the next value shows -- and no comparison is shown.
			if (nextCsData != null)
			{
				nextValue = WinUAV.Inst.GetAttrStr(attr.name, attr.nextValue, attr.type);
				// The difference is the UAV being equipped minus the one in the group, floored:
				// 120 against 100 gives 20, shown as + and the value for PVE rows and as the value
				// alone for PVP rows.
				int comValue = Mathf.FloorToInt(attr.lastValue - attr.nextValue);
				string symbol = string.Empty;
				if(comValue > 0)
				{
					if (attr.type == 1)
					{
						symbol = "+";
					}
					compare = string.Format("[00ff24]{0}{1}", symbol, WinUAV.Inst.GetAttrStr(attr.name, Mathf.Abs(comValue), attr.type));
				}
				else if(comValue < 0)
				{
					if (attr.type == 1)
					{
						symbol = "-";
					}
					compare = string.Format("[ff0014]{0}{1}", symbol, WinUAV.Inst.GetAttrStr(attr.name, Mathf.Abs(comValue), attr.type));
				}
				else
				{
					// Equal values show a single dash.
					compare = "-";
				}
			}
			obj.transform.Find("nextValue").GetComponent<UILabel>().text = nextValue;
			obj.transform.Find("compareValue").GetComponent<UILabel>().text = compare;
			attrIndex++;
		}
	}

	UavAttr GetAttr(int type, string name, int subType, int lastValue, int nextValue)
	{
		return new UavAttr()
		{
			name = name,
			lastValue = lastValue,
			nextValue = nextValue,
			type = type,
			subType = subType
		};
	}

	void OnConfirmClick()
	{
		// A locked group stops here with a tip naming the 1-based group number.
		bool isUnlock = GameProData.Inst().equipList.SelectWeaponsIsUnlock(_equipGroup);
		if (!isUnlock)
		{
			string tip = string.Format(LanguageManager.GetText("WINUAV_TIP_UAVEQUIP_UNLOCK"), _equipGroup);
			TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { tip }, null, null);
			return;
		}
		CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(_id);
		// 获取实际的pos
		int pos = VirtualData.Inst.Gungroup.GetPos(data, _equipGroup - 1);
		// Constructs the network request with the resolved position and server id, then closes at
		// once.
		new NetSendGunGroupData(pos, data.ServerId);
		Hide();
	}

	#endregion
}
