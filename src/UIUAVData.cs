/*
 * Shows one slot of UAV material UI, holding either a UAV or a prop item. The slot is filled from
 * server data by id, or from a static id with a required count. Init stores the slot index,
 * display style and click callback, then clears the slot. UpdateUI looks up the data, works out
 * the experience value or the owned-versus-required count, sets the icon and sets _flag when the
 * requirement is not met. OnObjClick opens the access window when _flag is set; otherwise it calls
 * back with the index, and only for an empty slot outside Advanced style. Removing or changing the
 * content broadcasts UavUIEvent.DataUpdate so the container can refresh its data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Combat;
using Broadcast;

public class UIUAVData : MonoBehaviour
{
	[SerializeField]
	private GameObject Obj;					// 显示节点
	[SerializeField]
	private GameObject Data;				// 根节点
	[SerializeField]
	private UISprite Quality;				// 品质
	[SerializeField]
	private UISprite Icon;					// 图标
	[SerializeField]
	private UISprite Skill;					// 技能
	[SerializeField]
	private GameObject StarGroup;			// 星级组
	[SerializeField]
	private UILabel CountLabel;				// 数量
	[SerializeField]
	private GameObject ChangeBtn;			// 更换按钮
	[SerializeField]
	private GameObject RemoveBtn;			// 移除按钮

	/// <summary>
	/// UIButton on this same GameObject, fetched in Awake; SetEnable uses it, so SetEnable must not
	/// run before Awake.
	/// </summary>
	UIButton button;						// 按钮组件

	Uibase uiBase;							// uibase数据
	CSEquipData _data;						// 装备数据
	CsItemData _item;						// 道具数据
	int _xmlId;								// xmlId
	int _serverId;							// serverId
	int _count;								// 数量
	/// <summary>
	/// Experience that one unit of this slot gives; the Exp property scales it by the count.
	/// </summary>
	float _exp;								// 熟练度
	int _index;								// 序号
	WAREHOUSTTYPE _type;					// 类型
	/// <summary>
	/// True when the requirement is not met: fewer owned than required, or an Advanced slot without
	/// an owned UAV. OnObjClick then opens the access window instead of anything else.
	/// </summary>
	bool _flag;								// 数量是否满足标志位
	UavUIType _uiType;						// 显示样式

	/// <summary>
	/// Receives _index when an empty slot is clicked; it may be null, which OnCallback checks.
	/// </summary>
	Callback<int> _clickEvent;				// 点击回调

	#region 属性

	public int XmlId
	{
		get { return _xmlId; }
	}

	public int ServerId
	{
		get { return _serverId; }
	}

	public int Count
	{
		get { return _count; }
	}

	public float Exp
	{
		// A count of 0 is treated as 1, so a slot without a count still reports its value; e.g.
		// _exp 1310 with _count 3 gives 3930.
		get { return _exp * Mathf.Max(_count, 1); }
	}

	public int Index
	{
		get { return _index; }
	}

	public WAREHOUSTTYPE Type
	{
		get { return _type; }
	}

	public bool Flag
	{
		get { return _flag; }
		set { _flag = value; }
	}
	
	#endregion

	#region unity

	void Awake()
	{
		button = this.transform.GetComponent<UIButton>();
		UIEventListener.Get(Obj).onClick = OnObjClick;
		UIEventListener.Get(RemoveBtn).onClick = OnRemoveClick;
		ChangeBtn.SetActive(false);
	}

	#endregion

	#region 方法

	#region 初始化

	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="index">序列号</param>
	/// <param name="clickEvent">点击回调</param>
	public void Init(int index, UavUIType uiType, Callback<int> clickEvent)
	{
		_index = index;
		_uiType = uiType;
		_clickEvent = clickEvent;

		// Clears any earlier content so a reused slot starts empty.
		ResetUI();
	}
	
	#endregion
	
	#region 刷新界面

	// 通过id刷新界面
	public void UpdateUI(int id, WAREHOUSTTYPE type)
	{
		// Every refresh starts from a cleared slot; an id of 0 or less leaves it empty and hidden.
		ResetUI();
		if (id <= 0)
		{
			return;
		}

		_type = type;
		if (type == WAREHOUSTTYPE.UAV)
		{
			// The id is tried as a server id first; if no owned UAV matches, it is used as the
			// static xml id with server id 0.
			_data = ServerEquipData.Inst().GetCsEquipDataById(id);
			if(_data != null)
			{
				_xmlId = _data.vXmlId;
				_serverId = _data.ServerId;
			}
			else
			{
				_xmlId = id;
				_serverId = 0;
			}
			Uavui uiData = UavTool.GetUavUIByConId(_xmlId);
			if (uiData != null)
			{
				// Base experience is scaled by quality, using parameter rows 118 and 119 as a base
				// and a per-quality bonus in thousandths. E.g. base 100, bonus 50, quality 2 gives
				// (int)(100 × 1.1) = 110.
				float baseExp = VirtualData.Inst.parameter.GetDataByID(118).num[0];
				float basePlus = VirtualData.Inst.parameter.GetDataByID(119).num[0];
				int initExp = (int)(baseExp * (1f + uiData.quality * basePlus / 1000f));
				float percent = VirtualData.Inst.parameter.GetDataByID(120).num[0];
				float maxPlus = VirtualData.Inst.parameter.GetDataByID(133).num[0];
				float totalExp = 0f;
				if(_data != null)
				{
					// Only an owned UAV adds the experience already invested in it; a static-only
					// UAV keeps totalExp at 0.
					totalExp = XmlsManager.Inst.UavLevelData.GetExpTotal(_data.gunLevel, _data.gunExp);
				}
				// Invested experience gets a per-quality boost from row 133, then a row-120 share
				// in thousandths is kept: total 2000, bonus 100, quality 2, share 500 gives 2000 ×
				// 1.2 × 0.5 = 1200, so _exp = 110 + 1200 = 1310.
				float extExp = totalExp * (1f + uiData.quality * maxPlus / 1000f) * percent / 1000f;
				_exp = initExp + extExp;
				Icon.SetDimensions(188, 88);
				Quality.spriteName = UIHandle.GetUAVAdvancedBackgroundColor(uiData.advanced);
			}
		}
		else if (type == WAREHOUSTTYPE.ITEM)
		{
			_item = ServerItemData.Inst().GetPropItemData(id);
			if(_item != null)
			{
				_xmlId = _item.ItemId;
				// Items use the item id as both the static id and the server id, so _serverId is
				// positive for any item that is found.
				_serverId = _item.ItemId;
				// 熟练度
				Item itemData = XmlsManager.Inst.item.GetItemDataById(_xmlId);
				// The item's first trigger parameter is taken as its per-unit experience.
				_exp = itemData.triggerParam[0];
				Icon.SetDimensions(75, 61);
				Quality.spriteName = UIHandle.GetItemQualityBackgroundColor(itemData.quality);
			}
		}
		uiBase = new Uibase();
		EquipTool.GetUIBaseByID(_xmlId, ref uiBase);
		Data.SetActive(true);
		Icon.spriteName = uiBase.spriteid;
		Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);

		// Strengthen slots show the remove button; Advanced slots instead mark whether an owned
		// UAV fills their one-unit requirement.
		if (_uiType == UavUIType.Strengthen)
		{
			RemoveBtn.SetActive(true);
		}
		else if (_uiType == UavUIType.Advanced)
		{
			// A positive server id means an owned UAV was placed, so the requirement is met and no
			// count is shown.
			if(_serverId > 0)
			{
				_flag = false;
				CountLabel.text = string.Empty;
			}
			else
			{
				_flag = true;
				CountLabel.text = string.Format("[FF0000]0/1", 0, 1);
			}
		}
	}

	// 通过静态id刷新界面
	public void UpdateUI(int id, int count)
	{
		// Static-id variant: compares what is needed (count) with what the player has, for a UAV
		// type or an item.
		ResetUI();
		if(id <= 0)
		{
			return;
		}

		uiBase = new Uibase();
		EquipTool.GetUIBaseByID(id, ref uiBase);
		if (uiBase != null)
		{
			_xmlId = id;
			Data.SetActive(true);
			Icon.spriteName = uiBase.spriteid;
			Icon.atlas = UITools.UpdateAtlas(Icon.spriteName);

			int cur = 0;
			// For UAVs, the owned amount counts owned UAVs with this static id but skips the one
			// currently being advanced, so it is not counted as its own material.
			if (uiBase.type == CUSTOMTYPE.UAV)
			{
				List<CSEquipData> csEquipDataList = ServerEquipData.Inst().GetUavList(id);
				foreach (CSEquipData data in csEquipDataList)
				{
					Uavui uiData = UavTool.GetUavUIByConId(data.vXmlId);
					if (data.ServerId != WinUAV.Inst.Operation.Advanced.GetCurId())
					{
						cur++;
					}
				}
				Icon.SetDimensions(150, 62);
				_type = WAREHOUSTTYPE.UAV;
			}
			else
			{
				// Items use the static id as their server id, as in the other UpdateUI.
				_serverId = id;
				Icon.SetDimensions(75, 61);
				CsItemData itemData = ServerItemData.Inst().GetPropItemData(id);
				if (itemData != null)
				{
					// An item the player lacks leaves cur at 0.
					cur = itemData.Num;
				}
				_type = WAREHOUSTTYPE.ITEM;
			}
			
			// A count of 0 or less means no requirement: no label is shown and _flag stays false.
			if (count <= 0)
			{
				CountLabel.text = string.Empty;
			}
			else if (cur >= count)
			{
				// Enough owned: _count holds the required amount, e.g. cur 3 and count 2 give the
				// label 3/2 and _count 2.
				_count = count;
				_flag = false;
				CountLabel.text = string.Format("{0}/{1}", cur, count);
			}
			else
			{
				// Short: _count holds what is owned, the label gets NGUI color markup, and _flag
				// makes a click open the access window; cur 1 and count 2 give 1/2.
				_count = cur;
				_flag = true;
				CountLabel.text = string.Format("[FF0000]{0}/{1}", cur, count);
			}
		}
	}

	/// <summary>
	/// 界面重设
	/// </summary>
	private void ResetUI()
	{
		// Clears the data fields and hides the content, skill and remove nodes; _index, _uiType
		// and _clickEvent from Init are kept.
		_data = null;
		_item = null;
		_xmlId = 0;
		_serverId = 0;
		_count = 0;
		_exp = 0;
		_flag = false;

		Data.SetActive(false);
		Skill.gameObject.SetActive(false);
		RemoveBtn.SetActive(false);
	}
	
	#endregion
	
	#region 设置数量

	public void SetCount(int num = 1)
	{
		_count = num;
        // A count of 1 or less shows no label; 3 shows x3.
        CountLabel.text = _count > 1 ? "x" + _count : string.Empty;
	}
	
	#endregion

	#region 激活按钮

	public void SetEnable(bool isEnabled)
	{
		button.isEnabled = isEnabled;
	}
	
	#endregion
	
	#region 监听事件

	void OnObjClick(GameObject obj)
	{
		// A shortfall takes priority over every other click rule.
		if(_flag)
		{
			WinUAV.Inst.AccessCtrl.Show(_xmlId);
			return;
		}
		// 不能打开装备选择
		if (_uiType == UavUIType.Advanced)
		{
			return;
		}
		// Only an empty slot forwards the click; a filled slot ignores it.
		if(_data != null || _item != null)
		{
			return;
		}
		OnCallback();
	}

	void OnChangeClick(GameObject obj)
	{
		// Opens the selection window in Advanced style with the Advanced operation's current id,
		// its ids and counts, and its needed id.
		WinUAV.Inst.SelectCtrl.Show(WinUAV.Inst.Operation.Advanced.GetCurId(), UavUIType.Advanced, 1,
			WinUAV.Inst.Operation.Advanced.GetIds(), WinUAV.Inst.Operation.Advanced.GetCounts(),
			WinUAV.Inst.Operation.Advanced.GetNeedId(),
			(int[] ids, int[] counts) =>
			{
				// Only the first chosen id is used; it refills this slot as a UAV and sets its
				// count. The broadcast runs even when nothing was chosen.
				if (ids.Length > 0)
				{
					UpdateUI(ids[0], WAREHOUSTTYPE.UAV);
					SetCount(counts[0]);
				}
				// 容器数据更新
				BroadcastMsg.Instance.Broadcast(UavUIEvent.DataUpdate.ToString());
			});
	}

	void OnRemoveClick(GameObject obj)
	{
		// Removal clears only this slot; the broadcast lets listeners recompute from the slots.
		ResetUI();
		// 容器数据更新
		BroadcastMsg.Instance.Broadcast(UavUIEvent.DataUpdate.ToString());
	}

	/// <summary>
	/// 回调
	/// </summary>
	void OnCallback()
	{
		if (_clickEvent != null)
		{
			_clickEvent(_index);
		}
	}
	
	#endregion
	
	#endregion
}
