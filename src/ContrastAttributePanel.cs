/*
 * Drives a side-by-side comparison of two weapons or two UAVs, each shown in a ContrastGridItem.
 * Init fills slot 0 and hides slot 1, and Refresh fills slot 1 and then recomputes every
 * comparison row, so Init must run before Refresh. Every row receives its own slot's value first
 * and the other slot's value second, computed once for each slot. The two Invoke methods rebuild a
 * UAV comparison in PVE or PVP mode from the stored items. An equip click in either slot reports
 * its server id back here, and a broadcast success message carrying that id refreshes the equip
 * buttons of all slots.
 */
using System;
using System.Collections.Generic;
using Combat.Enum;
using UnityEngine;

public class ContrastAttributePanel : MonoBehaviour
{
	/// <summary>
	/// Key of the broadcast message this panel listens for, passed as its decimal string.
	/// </summary>
	private const ushort EquipSuccessMsgId = 7304;

	/// <summary>
	/// Index 0 holds the item given to Init and index 1 the item given to Refresh; _listUav uses
	/// the same layout.
	/// </summary>
	public List<ContrastGridItem> _listEquip;

	public List<ContrastGridItem> _listUav;

	public GameObject weaponRoot;

	public GameObject uavRoot;

	public List<UIToggle> upContra;

	public List<UIToggle> downContra;

	private Equipui _ItemBaseUp;

	private Equipui _ItemBaseDown;

	private Uavui _BaseUp;

	private Uavui _BaseDown;

	/// <summary>
	/// _upId and _downId keep each slot's server id so the Invoke methods can rebuild the slots.
	/// _serverId is separate and holds the id from the last equip click.
	/// </summary>
	private int _upId;

	private int _downId;

	private int _serverId;

	/// <summary>
	/// Start and OnDestroy use the same key and delegate, so the subscription added here is removed
	/// with the panel.
	/// </summary>
	private void Start()
	{
		Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(EquipSuccessMsgId.ToString(), OnDataUpdate);
	}

	private void OnDestroy()
	{
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(EquipSuccessMsgId.ToString(), OnDataUpdate);
	}

	/// <summary>
	/// A null item still switches the view to the weapon root but leaves the stored item and slot
	/// unchanged.
	/// </summary>
	public void Init(Equipui baseup, int serverId = 0)
	{
		if (baseup != null)
		{
			_ItemBaseUp = baseup;
			_upId = serverId;
			_listEquip[0].Refresh(baseup, false, serverId);
			_listEquip[1].gameObject.SetActive(false);
			// Routing equip clicks to EquipWeapons lets OnDataUpdate match the later success
			// message.
			_listEquip[0].onCallback = EquipWeapons;
		}
		uavRoot.SetActive(false);
		weaponRoot.SetActive(true);
	}

	/// <summary>
	/// Shows slot 0's arrows and marks slot 1 with the green frame before comparing. The comparison
	/// reads both _ItemBaseUp and _ItemBaseDown, so both must already be set.
	/// </summary>
	public void Refresh(Equipui baseDown, int serverId = 0)
	{
		if (baseDown != null)
		{
			_ItemBaseDown = baseDown;
			_downId = serverId;
			_listEquip[1].gameObject.SetActive(true);
			_listEquip[1].Refresh(baseDown, true, serverId);
			_listEquip[0].Refresharrow();
			_listEquip[1].SetClickBg();
			_listEquip[1].onCallback = EquipWeapons;
		}
		UpdatearrowEquipUI();
	}

	/// <summary>
	/// atType is forwarded so the grid shows the PVE or PVP row set.
	/// </summary>
	public void Init(Uavui ui, int serverId = 0, AttributeType atType = AttributeType.PVE)
	{
		if (ui != null)
		{
			_BaseUp = ui;
			_upId = serverId;
			_listUav[0].Refresh(_BaseUp, false, serverId, atType);
			_listUav[1].gameObject.SetActive(false);
			_listUav[0].onCallback = EquipWeapons;
		}
		uavRoot.SetActive(true);
		weaponRoot.SetActive(false);
	}

	public void Refresh(Uavui ui, int serverId = 0, AttributeType atType = AttributeType.PVE)
	{
		if (ui != null)
		{
			_BaseDown = ui;
			_downId = serverId;
			_listUav[1].gameObject.SetActive(true);
			_listUav[1].Refresh(ui, true, serverId, atType);
			_listUav[0].Refresharrow();
			_listUav[1].SetClickBg();
			_listUav[1].onCallback = EquipWeapons;
		}
		UpdatearrowUavUI(atType);
	}

	/// <summary>
	/// The weapon category comes from the upper item's id divided by 10 with integer division, so
	/// id 10253 gives base id 1025. Categories outside the three branches leave the rows as they
	/// were.
	/// </summary>
	private void UpdatearrowEquipUI()
	{
		Uibase uiBase = new Uibase();
		int baseID = _ItemBaseUp.id / 10;
		EquipTool.GetUIBaseByID(baseID, ref uiBase);
		WponSoft soft = (WponSoft)uiBase.weaponsoft;
		if (soft == WponSoft.Main || soft == WponSoft.Secondary)
		{
			// Main and secondary weapons fill eight rows: data1 to data7, then data14. Slot 1
			// repeats the same calls with the arguments swapped, so each side is measured against
			// the other.
			_listEquip[0]._list[0].Tocalculate(_ItemBaseUp.data1, _ItemBaseDown.data1);
			_listEquip[0]._list[1].Tocalculate(_ItemBaseUp.data2, _ItemBaseDown.data2);
			_listEquip[0]._list[2].Tocalculate(_ItemBaseUp.data3, _ItemBaseDown.data3);
			_listEquip[0]._list[3].Tocalculate(_ItemBaseUp.data4, _ItemBaseDown.data4);
			_listEquip[0]._list[4].Tocalculate(_ItemBaseUp.data5, _ItemBaseDown.data5);
			_listEquip[0]._list[5].Tocalculate(_ItemBaseUp.data6, _ItemBaseDown.data6);
			_listEquip[0]._list[6].Tocalculate(_ItemBaseUp.data7, _ItemBaseDown.data7);
			_listEquip[0]._list[7].Tocalculate(_ItemBaseUp.data14, _ItemBaseDown.data14);
			_listEquip[1]._list[0].Tocalculate(_ItemBaseDown.data1, _ItemBaseUp.data1);
			_listEquip[1]._list[1].Tocalculate(_ItemBaseDown.data2, _ItemBaseUp.data2);
			_listEquip[1]._list[2].Tocalculate(_ItemBaseDown.data3, _ItemBaseUp.data3);
			_listEquip[1]._list[3].Tocalculate(_ItemBaseDown.data4, _ItemBaseUp.data4);
			_listEquip[1]._list[4].Tocalculate(_ItemBaseDown.data5, _ItemBaseUp.data5);
			_listEquip[1]._list[5].Tocalculate(_ItemBaseDown.data6, _ItemBaseUp.data6);
			_listEquip[1]._list[6].Tocalculate(_ItemBaseDown.data7, _ItemBaseUp.data7);
			_listEquip[1]._list[7].Tocalculate(_ItemBaseDown.data14, _ItemBaseUp.data14);
		}
		else if (soft == WponSoft.Melee || soft == WponSoft.Throw)
		{
			// Melee and throw weapons fill three rows from data1, data6 and data11.
			_listEquip[0]._list[0].Tocalculate(_ItemBaseUp.data1, _ItemBaseDown.data1);
			_listEquip[0]._list[1].Tocalculate(_ItemBaseUp.data6, _ItemBaseDown.data6);
			_listEquip[0]._list[2].Tocalculate(_ItemBaseUp.data11, _ItemBaseDown.data11);
			_listEquip[1]._list[0].Tocalculate(_ItemBaseDown.data1, _ItemBaseUp.data1);
			_listEquip[1]._list[1].Tocalculate(_ItemBaseDown.data6, _ItemBaseUp.data6);
			_listEquip[1]._list[2].Tocalculate(_ItemBaseDown.data11, _ItemBaseUp.data11);
		}
		else if (soft == WponSoft.Armor || soft == WponSoft.Helmet)
		{
			// Armor and helmets fill three rows from data8, data9 and data12.
			_listEquip[0]._list[0].Tocalculate(_ItemBaseUp.data8, _ItemBaseDown.data8);
			_listEquip[0]._list[1].Tocalculate(_ItemBaseUp.data9, _ItemBaseDown.data9);
			_listEquip[0]._list[2].Tocalculate(_ItemBaseUp.data12, _ItemBaseDown.data12);
			_listEquip[1]._list[0].Tocalculate(_ItemBaseDown.data8, _ItemBaseUp.data8);
			_listEquip[1]._list[1].Tocalculate(_ItemBaseDown.data9, _ItemBaseUp.data9);
			_listEquip[1]._list[2].Tocalculate(_ItemBaseDown.data12, _ItemBaseUp.data12);
		}
	}

	/// <summary>
	/// Each slot reads the gun level for its server id, or 1 when no server record exists. In PVE,
	/// UavTool derives each value from level, base and growth. Hurt and hp are then divided by 10
	/// and range by 100 with integer division, so 1259 becomes 125 or 12. PVP compares four stored
	/// values converted with Convert.ToInt32, without level scaling.
	/// </summary>
	private void UpdatearrowUavUI(AttributeType atType = AttributeType.PVE)
	{
		int lastupgunlevel = GetCsEquipDataGunLevel(_upId);
		int lastdowngunlevel = GetCsEquipDataGunLevel(_downId);
		if (atType == AttributeType.PVE)
		{
			_listUav[0]._list[0].Tocalculate(GetPveAttr(lastupgunlevel, _BaseUp.hurt, _BaseUp.hurtup) / 10, GetPveAttr(lastdowngunlevel, _BaseDown.hurt, _BaseDown.hurtup) / 10);
			_listUav[0]._list[1].Tocalculate(GetPveAttr(lastupgunlevel, _BaseUp.hp, _BaseUp.hpup) / 10, GetPveAttr(lastdowngunlevel, _BaseDown.hp, _BaseDown.hpup) / 10);
			_listUav[0]._list[2].Tocalculate(GetPveAttr(lastupgunlevel, _BaseUp.range, _BaseUp.rangeup) / 100, GetPveAttr(lastdowngunlevel, _BaseDown.range, _BaseDown.rangeup) / 100);
			_listUav[0]._list[3].Tocalculate(GetPveAttr(lastupgunlevel, _BaseUp.maxclipnum, _BaseUp.maxclipnumup), GetPveAttr(lastdowngunlevel, _BaseDown.maxclipnum, _BaseDown.maxclipnumup));
			_listUav[0]._list[4].Tocalculate(GetPveAttr(lastupgunlevel, _BaseUp.hpplus, _BaseUp.hpplusup), GetPveAttr(lastdowngunlevel, _BaseDown.hpplus, _BaseDown.hpplusup));
			_listUav[0]._list[5].Tocalculate(GetPveAttr(lastupgunlevel, _BaseUp.hurtplus, _BaseUp.hurtplusup), GetPveAttr(lastdowngunlevel, _BaseDown.hurtplus, _BaseDown.hurtplusup));
			_listUav[1]._list[0].Tocalculate(GetPveAttr(lastdowngunlevel, _BaseDown.hurt, _BaseDown.hurtup) / 10, GetPveAttr(lastupgunlevel, _BaseUp.hurt, _BaseUp.hurtup) / 10);
			_listUav[1]._list[1].Tocalculate(GetPveAttr(lastdowngunlevel, _BaseDown.hp, _BaseDown.hpup) / 10, GetPveAttr(lastupgunlevel, _BaseUp.hp, _BaseUp.hpup) / 10);
			_listUav[1]._list[2].Tocalculate(GetPveAttr(lastdowngunlevel, _BaseDown.range, _BaseDown.rangeup) / 100, GetPveAttr(lastupgunlevel, _BaseUp.range, _BaseUp.rangeup) / 100);
			_listUav[1]._list[3].Tocalculate(GetPveAttr(lastdowngunlevel, _BaseDown.maxclipnum, _BaseDown.maxclipnumup), GetPveAttr(lastupgunlevel, _BaseUp.maxclipnum, _BaseUp.maxclipnumup));
			_listUav[1]._list[4].Tocalculate(GetPveAttr(lastdowngunlevel, _BaseDown.hpplus, _BaseDown.hpplusup), GetPveAttr(lastupgunlevel, _BaseUp.hpplus, _BaseUp.hpplusup));
			_listUav[1]._list[5].Tocalculate(GetPveAttr(lastdowngunlevel, _BaseDown.hurtplus, _BaseDown.hurtplusup), GetPveAttr(lastupgunlevel, _BaseUp.hurtplus, _BaseUp.hurtplusup));
		}
		else
		{
			_listUav[0]._list[0].Tocalculate(Convert.ToInt32(_BaseUp.pvpdamage), Convert.ToInt32(_BaseDown.pvpdamage));
			_listUav[0]._list[1].Tocalculate(Convert.ToInt32(_BaseUp.pvpweight), Convert.ToInt32(_BaseDown.pvpweight));
			_listUav[0]._list[2].Tocalculate(Convert.ToInt32(_BaseUp.pvpfspeed), Convert.ToInt32(_BaseDown.pvpfspeed));
			_listUav[0]._list[3].Tocalculate(Convert.ToInt32(_BaseUp.pvphp), Convert.ToInt32(_BaseDown.pvphp));
			_listUav[1]._list[0].Tocalculate(Convert.ToInt32(_BaseDown.pvpdamage), Convert.ToInt32(_BaseUp.pvpdamage));
			_listUav[1]._list[1].Tocalculate(Convert.ToInt32(_BaseDown.pvpweight), Convert.ToInt32(_BaseUp.pvpweight));
			_listUav[1]._list[2].Tocalculate(Convert.ToInt32(_BaseDown.pvpfspeed), Convert.ToInt32(_BaseUp.pvpfspeed));
			_listUav[1]._list[3].Tocalculate(Convert.ToInt32(_BaseDown.pvphp), Convert.ToInt32(_BaseUp.pvphp));
		}
	}

	/// <summary>
	/// If _BaseDown is null, Refresh is skipped and slot 1 stays hidden, because Init hides it
	/// again. The mode is stored in ContrastPanel.atType, and toggle 1 is selected in both toggle
	/// lists.
	/// </summary>
	public void Invoke_Pvp()
	{
		if (_BaseUp != null)
		{
			Init(_BaseUp, _upId, AttributeType.PVP);
		}
		if (_BaseDown != null)
		{
			Refresh(_BaseDown, _downId, AttributeType.PVP);
		}
		ContrastPanel.atType = AttributeType.PVP;
		upContra[1].value = true;
		downContra[1].value = true;
	}

	/// <summary>
	/// PVE counterpart of Invoke_Pvp, selecting toggle 0 in both lists.
	/// </summary>
	public void Invoke_Pve()
	{
		if (_BaseUp != null)
		{
			Init(_BaseUp, _upId, AttributeType.PVE);
		}
		if (_BaseDown != null)
		{
			Refresh(_BaseDown, _downId, AttributeType.PVE);
		}
		ContrastPanel.atType = AttributeType.PVE;
		upContra[0].value = true;
		downContra[0].value = true;
	}

	/// <summary>
	/// OnDataUpdate ignores success messages for any id other than the one stored here.
	/// </summary>
	public void EquipWeapons(int serverId)
	{
		_serverId = serverId;
	}

	/// <summary>
	/// Acts only when ErrorId is 0 and the id matches. Each grid then uses its own stored server
	/// id, so both slots update even though only one item was equipped.
	/// </summary>
	private void OnDataUpdate(MsgBase msg)
	{
		MsgGunGroupDartaSuccess msgGunGroupDartaSuccess = msg as MsgGunGroupDartaSuccess;
		if (msgGunGroupDartaSuccess.ErrorId == 0 && msgGunGroupDartaSuccess.ServerId == _serverId)
		{
			for (int i = 0; i < _listEquip.Count; i++)
			{
				_listEquip[i].updataBtnState(_listEquip[i]._serverId);
			}
			for (int j = 0; j < _listUav.Count; j++)
			{
				_listUav[j].updataBtnState(_listUav[j]._serverId);
			}
		}
	}

	/// <summary>
	/// Falls back to level 1 when the id has no server record, for example an id of 0.
	/// </summary>
	private int GetCsEquipDataGunLevel(int serverid)
	{
		CSEquipData csEquipDataById = ServerEquipData.Inst().GetCsEquipDataById(serverid);
		if (csEquipDataById != null)
		{
			return csEquipDataById.gunLevel;
		}
		return 1;
	}

	/// <summary>
	/// Passes level, base and growth to UavTool in that order.
	/// </summary>
	private int GetPveAttr(int lastLevel, int lastBase, int lastUp)
	{
		return UavTool.GetAttrValue(lastLevel, lastBase, lastUp);
	}
}
