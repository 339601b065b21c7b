/*
 * Static helpers that fill a FightRunData weapon record from different sources: an equipment item,
 * a base item, a weapon table entry looked up by id, or a raw object array. The fill overloads set
 * the ids and BaseData, then compute cartridge and leaveCartridge through FightVIPData, clamping
 * leaveCartridge at zero. Every CopyWeaponData overload returns without changes when a reference
 * argument is null. The file also maps monster stats into a base item and steps weapon slots
 * forward and backward.
 */
using UnityEngine;
using Fighting;

public static class FightHandle
{
	/// <summary>
	/// 拷贝武器数据
	/// </summary>
	/// <param name="weaponData"></param>
	public static void CopyWeaponData(FightRunData weaponData, DataItemForEquip item)
	{
		if (weaponData == null || item == null)
		{
			return;
		}

        // serverID takes the base id as well, so it always equals baseID after this copy.
        weaponData.serverID = item.baseItemData.baseID;
		weaponData.baseID			= item.baseItemData.baseID;
		weaponData.BaseData			= item.baseItemData;
		// Both counts are computed after BaseData has been assigned, and both are passed the
		// record being filled.
		weaponData.cartridge		= FightVIPData.CalculateSclipbnum(weaponData, item.curItemData);
		weaponData.leaveCartridge   = FightVIPData.CalculateIniclipnum(weaponData, item.curItemData);
		// A negative initial count, e.g. -3, is stored as 0; cartridge is not clamped.
		if (weaponData.leaveCartridge < 0)
		{
			weaponData.leaveCartridge = 0;
		}
	}

	public static void CopyWeaponData(int baseid, FightRunData weaponData)
	{
		if (weaponData == null)
		{
			return;
		}

        DataItemBase baseitemdata=null;

        if (baseitemdata == null)
        {
            return;
        }

		weaponData.serverID 		= baseitemdata.baseID;
		weaponData.baseID 			= baseitemdata.baseID;
		weaponData.BaseData			= baseitemdata;
		weaponData.cartridge		= FightVIPData.CalculateSclipbnum(weaponData,   baseitemdata);
		weaponData.leaveCartridge 	= FightVIPData.CalculateIniclipnum(weaponData,  baseitemdata);
		if (weaponData.leaveCartridge < 0)
		{
			weaponData.leaveCartridge = 0;
		}
	}

	/// <summary>
	/// Fills a base item from monster stats instead of a FightRunData. equipSoft is fixed at 15,
	/// icon at "1" and weight at 0.
	/// </summary>
	public static void CopyWeaponData(int monsterID, DataItemBase bastItemData, Character monsterData)
	{
		if (bastItemData == null || monsterData == null)
			return ;

		bastItemData.baseID =monsterID;
		bastItemData.equipSoft = 15;
		bastItemData.imageURL = monsterData.picid;
		bastItemData.icon = "1";
		bastItemData.damage = monsterData.damage;
		bastItemData.range = monsterData.range;
		bastItemData.reloadTime = monsterData.reloadtime;
		bastItemData.weight = 0;
	}
	
	public static void CopyWeaponData(FightRunData weaponData, DataItemBase bastItemData)
	{
		if (weaponData == null || bastItemData==null)
		{
			return;
		}

		weaponData.baseID 			= bastItemData.baseID;
		weaponData.BaseData			= bastItemData;
		weaponData.serverID 		= bastItemData.baseID;
		weaponData.cartridge		= FightVIPData.CalculateSclipbnum(weaponData,   bastItemData);									
		weaponData.leaveCartridge	= FightVIPData.CalculateIniclipnum(weaponData,  bastItemData);
		if (weaponData.leaveCartridge < 0)
		{
			weaponData.leaveCartridge = 0;
		}
	}

	/// <summary>
	/// The lookup uses the baseID argument.
	/// </summary>
	public static void CopyWeaponData(FightRunData weaponData, int baseID)
	{
		if (weaponData == null)
		{
			return;
		}

		// An id missing from the weapon table leaves weaponData unchanged.
		weaponsdata data = XmlsManager.Inst._weaponsData.getDataById(baseID);
		if (data == null)
		{
			return;
		}

		weaponData.serverID 		= data.id;
		weaponData.baseID 			= data.id;
		// BaseData comes from a second table lookup by the same id, while the cartridge counts use
		// data.baseData from the first lookup.
		weaponData.BaseData	= XmlsManager.Inst._weaponsData.getDataByXmlIdToDataBaseItem(weaponData.baseID);
		weaponData.cartridge		= FightVIPData.CalculateSclipbnum(weaponData,   data.baseData);
		weaponData.leaveCartridge   = FightVIPData.CalculateIniclipnum(weaponData,  data.baseData);
		if (weaponData.leaveCartridge < 0)
		{
			weaponData.leaveCartridge = 0;
		}
	}

	public static void CopyWeaponData(FightRunData weaponData, object[] item)
	{
		if (weaponData == null || item == null)
		{
			return;
		}

		// Hands the raw array to FightRunData.Reset without inspecting it.
		weaponData.Reset(item);
	}

	/// <summary>
	/// 同步游戏内的武器数据
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static FightRunData	SyncFightRunWeaponData(object[] data)
	{	
		// Expects at least five elements whose string forms parse as int, in the order baseID,
		// bodyArmor, headDef, bodyDef, boomDef. A shorter array throws IndexOutOfRangeException,
		// non-numeric text throws FormatException, and null data also throws.
		FightRunData weaponData 		= new FightRunData();
		weaponData.baseID 				= int.Parse(data[0].ToString());
		weaponData.bodyArmor			= int.Parse(data[1].ToString());
		weaponData.headDef 				= int.Parse(data[2].ToString());
		weaponData.bodyDef				= int.Parse(data[3].ToString());
		weaponData.boomDef				= int.Parse(data[4].ToString());
		weaponData.BaseData				= XmlsManager.Inst._weaponsData.getDataByXmlIdToDataBaseItem(weaponData.baseID);
		return weaponData;
	}

    /// <summary>
    /// Cycles within two rings: Main → Secondary → Close → Main, and Throw → Flashbomb →
    /// AerosolBombs → Throw. Any other value maps to Throw.
    /// </summary>
    public static NormalEnumClass.WeaponSoft TryToNextWponSoft(NormalEnumClass.WeaponSoft soft)
    {
        switch (soft)
        {
            case NormalEnumClass.WeaponSoft.Main:
                return NormalEnumClass.WeaponSoft.Secondary;

            case NormalEnumClass.WeaponSoft.Secondary:
                return NormalEnumClass.WeaponSoft.Close;
            
            case NormalEnumClass.WeaponSoft.Close:
                return NormalEnumClass.WeaponSoft.Main;

            case NormalEnumClass.WeaponSoft.Throw:
                return NormalEnumClass.WeaponSoft.Flashbomb;

            case NormalEnumClass.WeaponSoft.Flashbomb:
                return NormalEnumClass.WeaponSoft.AerosolBombs;

            case NormalEnumClass.WeaponSoft.AerosolBombs:
                return NormalEnumClass.WeaponSoft.Throw;
        }
        return NormalEnumClass.WeaponSoft.Throw;
    }

    /// <summary>
    /// Steps backward through the same two rings, e.g. Main goes to Close and Throw to
    /// AerosolBombs; other values map to Throw.
    /// </summary>
    public static NormalEnumClass.WeaponSoft TryToPreWponSoft(NormalEnumClass.WeaponSoft soft)
    {
        switch (soft)
        {
            case NormalEnumClass.WeaponSoft.Main:
                return NormalEnumClass.WeaponSoft.Close;

            case NormalEnumClass.WeaponSoft.Secondary:
                return NormalEnumClass.WeaponSoft.Main;

            case NormalEnumClass.WeaponSoft.Close:
                return NormalEnumClass.WeaponSoft.Secondary;

            case NormalEnumClass.WeaponSoft.Throw:
                return NormalEnumClass.WeaponSoft.AerosolBombs;

            case NormalEnumClass.WeaponSoft.Flashbomb:
                return NormalEnumClass.WeaponSoft.Throw;

            case NormalEnumClass.WeaponSoft.AerosolBombs:
                return NormalEnumClass.WeaponSoft.Flashbomb;
        }
        return NormalEnumClass.WeaponSoft.Throw;
    }
}
