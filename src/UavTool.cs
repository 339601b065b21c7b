/*
 * Static helpers for drones. They look up drone table rows by id through XmlsManager.Inst, compute
 * a combat rating, sort drone and item lists, pick a skill button sprite name and size a shield.
 * GetUavFight chains the lookups from container id to container row, from uiid to ui row and from
 * skill2 to skill row, then adds server equipment data. GetCurrentMaxUavFight runs that rating
 * over each candidate entry and keeps the highest.
 */
using UnityEngine;
using System.Collections.Generic;
using Fighting;
using Combat;

public class UavTool
{
	/// <summary>
	/// Rows of the drone attribute table (WinUAVController): PVE rows, PVP rows, PVP drone rows, then the count.
	/// </summary>
	public enum UavAttrEATTR
	{
		ATTR_HURTPLUS,
		ATTR_HPPLUS,
		ATTR_HURT,
		ATTR_HP,
		ATTR_MAXCLIPNUM,
		ATTR_PVPDAMAGE,
		ATTR_PVPWEIGHT,
		ATTR_PVPFSPEED,
		ATTR_PVPHP,
		ATTR_PVPUAV_HURT,
		ATTR_PVPUAV_HP,
		ATTR_PVPUAV_MAXCLIPNUM,
		/// <summary>
		/// ENUM_EAttrEnd equals 12, the number of attribute rows declared before it.
		/// </summary>
		ENUM_EAttrEnd
	}

	public UavTool(){ }

	public static void Init()
	{

	}

	/// <summary>
	/// Goes from container id to container row, then from uiid to ui row. Returns null when no
	/// container row exists.
	/// </summary>
	public static Uavui GetUavUIByConId(int id)
	{
		Uavcontainer uavContainer = GetUavcontainerById (id);
		if (uavContainer != null) {
			return GetUavUIById (uavContainer.uiid);
		}

		return null;
	}

	public static Uavui GetUavUIById(int id)
	{
		return XmlsManager.Inst.uavui.GetDataByID (id);
	}

	/// <summary>
	/// Reads skill2, so uav must not be null.
	/// </summary>
	public static Uavskilldata GetUavSkillByUav(Uavui uav)
	{
		return GetUavSkillById (uav.skill2);
	}

	public static Uavskilldata GetUavSkillById(int id)
	{
		return XmlsManager.Inst.UavSkillToXData.GetDataByID (id);
	}

	public static Uavcontainer GetUavcontainerById(int id)
	{
		return XmlsManager.Inst.UavContainerData.GetDataByID (id);
	}

	public static Uavperformance GetPerformanceById(int id)
	{
		return XmlsManager.Inst.Uavperformance.GetDataByID (id);
	}

	public static Uavevolution GetUavevolutionById(int id)
	{
		return XmlsManager.Inst.UavEvolutionData.GetDataByID (id);
	}

    public static Uavreform GetUavReform(int id)
	{
		return XmlsManager.Inst.UavReformData.GetDataByID (id);
	}

	/// <summary>
	/// upValue is divided by 1000 in integer math before it is scaled by level. For example, level
	/// 3, base 100 and up 2500 give 100 + 2 * 2 = 104. Any upValue below 1000 adds nothing, and
	/// level 1 returns baseValue.
	/// </summary>
	public static int GetAttrValue(int level, int baseValue, int upValue)
	{
		return baseValue + (level - 1) * (upValue / 1000);
	}

	/// <summary>
	/// serverId selects the equipment record and uavId the container row. Either may be absent, in
	/// which case that source adds no terms.
	/// </summary>
	public static int GetUavFight(int serverId, int uavId, int level)
	{
		CSEquipData equipData = ServerEquipData.Inst ().GetCsEquipDataById (serverId);

		int unAdvancedFight = 0;

		Uavcontainer uavContainer = GetUavcontainerById (uavId);
		if (uavContainer != null) 
		{

			float hurt = GetAttrValue (level, uavContainer.hurt, uavContainer.hurtup) * 0.8f;
			float hp = GetAttrValue (level, uavContainer.hp, uavContainer.hpup) * 0.2f;
			float hurtplus = GetAttrValue (level, uavContainer.hurtplus, uavContainer.hurtplusup) * 1.25f;
			float hpplus = GetAttrValue (level, uavContainer.hpplus, uavContainer.hpplusup) * 1.1f;
			float range = GetAttrValue (level, uavContainer.range, uavContainer.rangeup) * 0.02f;
			float maxclipnum = GetAttrValue (level, uavContainer.maxclipnum, uavContainer.maxclipnumup) * 2.5f;
			float moverange = GetAttrValue (level, uavContainer.moverange, uavContainer.moverangeup) * 0.03f;
			float movespeed = GetAttrValue (level, uavContainer.movespeed, uavContainer.movespeedup) * 0.03f;
			// Frequency and reload are inverse terms: the integer division happens before the
			// float conversion, so a value of 300 gives 400000 / 300 = 1333. The level-adjusted
			// value must be nonzero.
			float frequency = 400000 / GetAttrValue (level, uavContainer.frequency, uavContainer.frequencyup);
			float reload = 800000 / GetAttrValue (level, uavContainer.reload, uavContainer.reloadup);
			// The ten weighted terms are summed as floats and truncated to int once.
			unAdvancedFight += (int)(hurt + hp + hurtplus + hpplus + range + maxclipnum + moverange + movespeed + frequency + reload);
		}
        
		// The container may be missing, as the block above allows, in which case there is no ui.
		Uavui uavui = uavContainer != null ? GetUavUIById (uavContainer.uiid) : null;
		if (uavui != null) 
		{
			unAdvancedFight += GetUavSkillById(uavui.skill2).battle;
		}

		if (equipData != null) {
			for(int i = 0; i < equipData.EQUNUMSKILL.Length; i ++)
			{
				Item item = XmlsManager.Inst.item.GetItemDataById(equipData.EQUNUMSKILL[i]);
				if(item != null)
				{
                    // Each equipped skill item points at a drone skill through triggerParam[0],
                    // and that skill's battle value is added.
                    Uavskilldata uavSkill = GetUavSkillById(item.triggerParam[0]);
					if (uavSkill != null)
					{
						unAdvancedFight += uavSkill.battle;
					}
				}
			}
		}

        Parameter param = VirtualData.Inst.parameter.GetDataByID(132);
		for (int i= 0; i<3; i++)
		{
			if (i >= 2)
			{
				break;
			}

			int id = 0;
			if (equipData != null) {
				id = equipData.EQUNUMITEM[i];
			}

			// A slot with no equipped part, or when no server data exists, falls back to the
			// container's default part id when a container exists.
			if (id <= 0 && uavContainer != null) {
				switch(i)
				{
				case 0:
					id = uavContainer.itemparameterid1;
					break;
				case 1:
					id = uavContainer.itemparameterid2;
					break;
				case 2:
					id = uavContainer.itemparameterid3;
					break;
				default:
					break;
				}
			}

            // The part row's battle value is added only when a row exists for the id.
            Itemparameter uavItemParam = VirtualData.Inst.itemp.GetDataByID(id);
			if (uavItemParam != null)
			{
				unAdvancedFight += uavItemParam.battle;
			}
		}

        if (uavui != null)
        {
            Parameter param2 = null;
            // Quality 1, 2 and 3 select parameter rows 135, 136 and 137, whose num[0] multiplies
            // the whole total with truncation, so 1000 * 1.5 gives 1500. Any other quality leaves
            // the total unscaled.
            switch (uavui.quality)
            {
                case 1:
                    param2 = VirtualData.Inst.parameter.GetDataByID(135);
                    break;
                case 2:
                    param2 = VirtualData.Inst.parameter.GetDataByID(136);
                    break;
                case 3:
                    param2 = VirtualData.Inst.parameter.GetDataByID(137);
                    break;
                default:
                    break;
            }
            if (param2 != null)
            {
				unAdvancedFight = (int)(unAdvancedFight * param2.num[0]);
            }
        }

		return unAdvancedFight;
	}

	public static int GetCurrentMaxUavFight()
	{
		Dictionary<int, int[]> show = GameProData.Inst ().equipList.CheckWeaponCanEnterFight (0, false);
		return GetCurrentMaxUavFight (show);
	}

	public static int GetCurrentMaxUavFight(Dictionary<int, int[]> show)
	{
		int maxFight = 0;
		if (show != null) 
		{
			foreach(var pair in show)
			{
				// Slot 6 of each value array is read as a server equipment id. Entries shorter
				// than seven, or with slot 6 at 1 or below, are skipped, and the result is 0 when
				// nothing qualifies.
				if (pair.Value.Length > 6 && pair.Value[6] > 1) {
					CSEquipData equipData = ServerEquipData.Inst ().GetCsEquipDataById (pair.Value [6]);
					if (equipData != null) {
						int fight = UavTool.GetUavFight (equipData.ServerId, equipData.vXmlId, equipData.gunLevel);
						if (fight > maxFight) {
							maxFight = fight;
						}
					}
				}
			}
		}
		return maxFight;
	}

	/// <summary>
	/// Returns true only when no item from GetListByType has a positive count and no server
	/// equipment entry is of type UAV.
	/// </summary>
	public static bool CheckItemData()
	{
		List<int> itemIds = ServerItemData.Inst ().GetListByType ();
		foreach (int id in itemIds)
		{
			CsItemData item = ServerItemData.Inst ().GetPropItemData (id);
			if (item != null && item.Num > 0)
			{
				return false;
			}
		}
		
		foreach(CSEquipData equip in ServerEquipData.Inst ().ServerDataDic.Values)
		{
			if (equip != null && equip.type == CUSTOMTYPE.UAV)
			{
				return false;
			}
		}
		return true;
	}

	public static void SortUavList (ref List<CSEquipData> list)
	{
		// The order is advanced first, then quality, then level, then ui id, each descending. Full
		// ties return 0.
		list.Sort (delegate( CSEquipData data1, CSEquipData data2 ) {
			// Both entries are resolved through their container ids, so each vXmlId needs both a
			// container row and a ui row.
			Uavui uavui1 = GetUavUIByConId(data1.vXmlId);
			Uavui uavui2 = GetUavUIByConId(data2.vXmlId);
			if (uavui1.advanced > uavui2.advanced) {
				return -1;
			}
			if (uavui1.advanced == uavui2.advanced) {
				if (uavui1.quality > uavui2.quality)
				{
					return -1;
				}
				if (uavui1.quality == uavui2.quality) {
					if (data1.gunLevel > data2.gunLevel) {
						return -1;
					}
					if (data1.gunLevel == data2.gunLevel) {
						if (uavui1.id > uavui2.id) {
							return -1;
						}
						if (uavui1.id == uavui2.id) {
							return 0;
						}
					}
				}
			}
			return 1;
		});
	}

	public static void SortItemList(ref List<CsItemData> list)
	{
		// Sorting is by quality and then count, both descending; equal pairs return 0.
		list.Sort (delegate( CsItemData item1, CsItemData item2 ) {
			if (item1.quality > item2.quality) {
				return -1;
			}
			if (item1.quality == item2.quality) {
				if (item1.Num > item2.Num) {
					return -1;
				}
				if (item1.Num == item2.Num) {
					return 0;
				}
			}
			return 1;
		});
	}

	/// <summary>
	/// Type 1 gives yellow, 3 gives blue and 4 gives green. Type 2 and every other value fall back
	/// to yellow.
	/// </summary>
	public static string GetSkillBackground(int type)
	{
		if (type == 1) {
			return "comm_1_button_skill_yellow";
		}
		if (type == 3) {
			return "comm_1_button_skill_blue";
		}
		if (type == 4) {
			return "comm_1_button_skill_green";
		}
		return "comm_1_button_skill_yellow";
	}
	
	public static int GetShieldMax(int ownerID, Uavbuffdata buffer)
	{
		if (buffer == null)
		{
			return 0;
		}

		FightPlayerData owner = CombatTool.playerCache.GetPlayer(ownerID);
		// buffValue is scaled by 0.001. With buffValType 1 it multiplies the owner's maxHp, so 250
		// and 4000 give 1000. Any other type gives buffValue * 0.001 truncated, so 250 gives 0.
		// owner is only dereferenced when buffValType is 1.
		return (int)(buffer.buffValue * 0.001f * (buffer.buffValType == 1?owner.maxHp:1));
	}
}
