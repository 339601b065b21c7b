/*
 * Tracks one player's weapons during a match in three dictionaries keyed by server ID. weaponDic
 * holds every loaded weapon, _tempDic the weapons at hand, and _throwDic the weapons moved out by
 * WillThrowWpon. Reflash rebuilds the at-hand set from weaponDic and picks the current and last
 * weapons. ChangeHandToWeapon then updates the current, last, last normal and last grenade IDs,
 * with FightWponSearch choosing the next weapon by slot type.
 */
using System;
using System.Collections.Generic;
using Fighting;
using Interface;
using UnityEngine;

/// <summary>
/// 使用武器(局内)
/// </summary>
public class FightUseWeapon : ObjDebug, IClear
{
	//临时装备(在猎杀模式中装备掉落会变化)
	private Dictionary<int, FightRunData> _tempDic;
	//暂存被丢弃的武器
	private Dictionary<int, FightRunData> _throwDic;
	public Dictionary<int, FightRunData> weaponDic = new Dictionary<int, FightRunData>();
	private FightWponSearch search = new FightWponSearch();
	private int[] _tempWeaponIdList;
	public Dictionary<int, FightRunData> tempDic { get { return _tempDic; } }
	public Dictionary<int, FightRunData> throwDic { get { return _throwDic; } }

	//临时武器Pic配置
	public string[] wponPicidList
	{
		get
		{
			string[] arr = new string[weaponDic.Count];
			int index = 0;
			foreach (FightRunData item in weaponDic.Values)
			{
				if (item != null)
				{
					arr[index] = item.imageURL;
				}
				index++;
			}
			return arr;
		}
	}

	public int curWponBaseID { get { return curWeaponItem == null ? 0 : curWeaponItem.baseID; } }

	int _lastNorWponSID = -1;
	int _lastGrenadeSID = -1;
	int _curWponSID = -1;//UI显示的武器SID
	int _lastWponSID = -1;

	public int curWponSID
	{
		get
		{
			return _curWponSID;
		}
	}

	public int lastWponSID { get { return _lastWponSID; } }

	public int lastNorWponSID
	{
		get
		{
			return _lastNorWponSID;
		}
	}

	public int lastGrenadeSID { get { return _lastGrenadeSID; } }

	public FightRunData curWeaponItem
	{
		get
		{
			return GetWeaponAtHand(_curWponSID);
		}
	}

	public FightRunData lastWeaponItem
	{
		get
		{
			return GetWeaponAtHand(_lastWponSID);
		}
	}

	public FightRunData lastNorWponItem
	{
		get
		{
			return GetWeaponAtHand(_lastNorWponSID);
		}
	}

	public FightRunData lastGrenadeItem
	{
		get
		{
			return GetWeaponAtHand(_lastGrenadeSID);
		}
	}

	/// <summary>
	/// Returns null when the weapon cache has no equip data for the ID; otherwise builds the run
	/// data from the items manager's record.
	/// </summary>
	private static FightRunData GetFightWeapon(int serverID)
	{
		CSEquipData equipData = GameProData.Inst().equipList.weaponCache.GetCurClickEquipData(serverID);
		DataItemForEquip data = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(serverID);
		if (equipData == null) return null;
		FightRunData item = new FightRunData();
		FightHandle.CopyWeaponData(item, data);
		return item;
	}

	private static int[] GetEquipIDArr()
	{
		List<int> list = new List<int>();
		foreach (List<int> keyValue in GameProData.Inst().equipList.weaponCache.weaponsDic.Values)
		{
			for (int i = 0; i < keyValue.Count; i++)
			{
				if (!list.Contains(keyValue[i]))
				{
					list.Add(keyValue[i]);
				}
			}
		}
		return list.ToArray();
	}

	public static void InitializeWeapon(int[] equipID)
	{
		int othID = 0;
		int wepID = 0;
		// Walks the IDs from last to first, skipping -1 and any ID whose integer quotient by
		// 1,000,000 is 5. Each weapon it can build is added to FightSkada.useWeapon.
		for (int i = equipID.Length - 1; i > -1; i--)
		{
			if (equipID[i] == -1 || equipID[i] / 1000000 == 5) continue;
			FightRunData item = GetFightWeapon(equipID[i]);
			if (item == null)
				continue;
			Debug.Log("equipID[i] :" + equipID[i]);
			othID = item.baseID;
			FightSkada.useWeapon.AddWeapon(item);
		}
	}

	public static void InitializeWeapon()
	{
		InitializeWeapon(GetEquipIDArr());
	}

	public FightUseWeapon()
	{
		_tempDic = new Dictionary<int, FightRunData>();
		_throwDic = new Dictionary<int, FightRunData>();
	}

	public void Reflash(List<int> serverIDList, int serverId = -1)
	{
		_throwDic.Clear();
		_tempDic.Clear();
		_curWponSID = -1;
		_lastWponSID = -1;
		_lastNorWponSID = -1;
		_lastGrenadeSID = -1;
		int prevID = -1;
		for (int i = 0; i < serverIDList.Count; i++)
		{
			prevID = serverIDList[i];
			if (!weaponDic.ContainsKey(prevID))
				continue;

			if (weaponDic[prevID] == null)
				continue;

			// The at-hand set holds the same objects as weaponDic, and each is reset as it is
			// copied in; IDs absent from weaponDic or mapped to null are skipped.
			_tempDic.Add(prevID, weaponDic[prevID]);
			_tempDic[prevID].Reset();
			// The first weapon whose baseID divided by 1,000,000 is 3 becomes the last grenade.
			if (_lastGrenadeSID == -1 && weaponDic[prevID].baseID / 1000000 == 3)
			{
				_lastGrenadeSID = prevID;
			}
		}
		// All tracked IDs were cleared above, so this first search has no last normal weapon and
		// takes the first of Main, Secondary, Close and Throw. The second search then steps on
		// from the chosen weapon's slot type when it was recorded as last normal.
		_curWponSID = TryToNextWeapon();
		if (_curWponSID / 1000000 != 3)
		{
			_lastNorWponSID = _curWponSID;
		}
		_lastWponSID = TryToNextWeapon();
		EventNotify.Broadcastmsg(ClientMessageId.BrocastRefreshWeaponAtHand);
	}

	public void AddWeapon(FightRunData value)
	{
		if (value == null)
			return;
		// Adding a weapon with an existing server ID replaces the stored one.
		if (!weaponDic.ContainsKey(value.serverID))
		{
			weaponDic.Add(value.serverID, null);
		}
		weaponDic[value.serverID] = value;
	}

	//更新武器东西
	public FightRunData UpdateWponCartridge(int serverID, int cartridge, bool isAdd)
	{
		// With isAdd the amount is added, so 10 plus 30 gives 40; otherwise it overwrites the
		// count. Unknown IDs log an error and return null.
		if (_tempDic.ContainsKey(serverID))
		{
			if (isAdd)
			{
				_tempDic[serverID].cartridge += cartridge;
			}
			else
			{
				_tempDic[serverID].cartridge = cartridge;
			}
			return _tempDic[serverID];
		}
		LogError("UpdateWponCartridge", (string.Format("Not Found {0}", serverID)));
		return null;
	}

	public FightRunData UpdateWponCartridge(NormalEnumClass.WeaponSoft weaponsoft, int cartridge, bool isAdd)
	{
		// Targets the first at-hand weapon of that slot type. When none exists the search returns
		// -1 and the method returns null without logging.
		int serverID = search.SearchServeridBySoft(this, weaponsoft);
		if (!_tempDic.ContainsKey(serverID))
		{
			return null;
		}
		if (isAdd)
		{
			_tempDic[serverID].cartridge += cartridge;
		}
		else
		{
			_tempDic[serverID].cartridge = cartridge;
		}
		return _tempDic[serverID];
	}


	//丢弃武器
	public FightRunData ThrowWeaponByID(int serverID)
	{
		if (_tempDic.ContainsKey(serverID))
		{
			_tempDic.Remove(serverID);
		}
		else
		{
			LogError("ThrowWeaponByID", (string.Format("Not Found {0}", serverID)));
		}
		return null;
	}

	public void ChangeHandToWeapon()
	{
		// Switches back to the last normal weapon, then recomputes the last weapon from it.
		ChangeHandToWeapon(_lastNorWponSID);
		_lastWponSID = TryToNextWeapon();
	}

	//切换为当前武器
	public void ChangeHandToWeapon(int serverID)
	{
		Log("ChangeHandToWeapon ------>" + serverID + " ; " + _tempDic.ContainsKey(serverID));
		// An ID not at hand sets the current ID to 0 and returns without broadcasting.
		if (!_tempDic.ContainsKey(serverID))
		{
			_curWponSID = 0;
			CheckWeaponCartridge();
			return;
		}
		FightRunData item = GetWeaponAtHand(serverID);
		// The C4 burst ID is never recorded as last grenade or last normal weapon; other IDs go to
		// one or the other by the baseID quotient test.
		if (serverID != BattleNormalConst.C4BurstID)
		{
			if (item.baseID / 1000000 == 3)
			{
				_lastGrenadeSID = serverID;
			}
			else
			{
				_lastNorWponSID = serverID;
			}
		}
		// Re-selecting the current weapon leaves the last weapon unchanged. Otherwise the previous
		// current becomes last, or the next searched weapon if it is no longer at hand.
		if (_curWponSID != serverID)
		{
			_lastWponSID = _curWponSID;
			if (!_tempDic.ContainsKey(_lastWponSID))
			{
				_lastWponSID = TryToNextWeapon();
			}
		}
		_curWponSID = serverID;


		CheckWeaponCartridge();
		EventNotify.Broadcastmsg(ClientMessageId.BrocastRefreshWeaponAtHand);
	}

	//主动添加武器
	public FightRunData AddWeaponAtHand(FightRunData item, bool isThrow = true)
	{
		if (item == null)
			return null;
		FightRunData data = null;
		int id = item.serverID;
		// Returns the weapon it replaced under the same server ID, or null when the ID was new.
		if (_tempDic.ContainsKey(id))
		{
			data = _tempDic[id];
			_tempDic.Remove(id);
		}
		_tempDic.Add(id, item);
		return data;
	}

	//根据类型获取武器
	public FightRunData GetWeaponAtHand(NormalEnumClass.WeaponSoft weaponSoft)
	{
		foreach (KeyValuePair<int, FightRunData> item in _tempDic)
		{
			if (item.Value.equipSoft == weaponSoft)
			{
				return item.Value;
			}
		}
		return null;
	}

	public List<FightRunData> GetWeaponListAtHand(NormalEnumClass.WeaponSoft weaponSoft)
	{
		List<FightRunData> itemList = new List<FightRunData>();
		foreach (KeyValuePair<int, FightRunData> item in _tempDic)
		{
			if (item.Value.equipSoft == weaponSoft)
			{
				itemList.Add(item.Value);
			}
		}
		return itemList;
	}

	//通过SID 获取武器
	public FightRunData GetWeaponAtHand(int serverID)
	{
		if (_tempDic.ContainsKey(serverID))
		{
			return _tempDic[serverID];
		}
		return null;
	}

	#region IClear implementation

	public void Clear()
	{
		weaponDic.Clear();
		_tempDic.Clear();
	}

	#endregion

	//寻找下一把可用的武器
	public int TryToNextWeapon()
	{
		return search.TryToNextWeapon(this);
	}

	//寻找上一把武器
	public int TryToPreWeapon()
	{
		return search.TryToPreWeapon(this);
	}

	//检查带弹量是否为0
	void CheckWeaponCartridge()
	{
		FightRunData weapon = curWeaponItem;
		if (weapon == null) return;
		if (weapon.cartridge > 0)
			return;
		// Only a weapon with both loaded and reserve ammunition at zero triggers a search for the
		// next weapon.
		if (weapon.leaveCartridge == 0 && weapon.cartridge == 0) //带弹量和备用弹都是0
		{
			TryToNextWeapon();
		}
	}

	public object[] GetDataForThrow(int serverID)
	{
		if (!_tempDic.ContainsKey(serverID))
		{
			return null;
		}
		return _tempDic[serverID].GetDataForThrow;
	}

	public int GetDataForThrow(NormalEnumClass.WeaponSoft weaponSoft)
	{
		FightRunData weapon = GetWeaponAtHand(weaponSoft);
		if (weapon == null)
		{
			return -1;
		}
		int serverid = weapon.serverID;
		if (!_tempDic.ContainsKey(serverid))
		{
			return -1;
		}
		return serverid;
	}

	//要丢武器
	public FightRunData WillThrowWpon(int serverID)
	{
		Log("OnThrowWeapon 1", (string.Concat(serverID, " ; ", _tempDic.ContainsKey(serverID))));
		if (!_tempDic.ContainsKey(serverID))
		{
			return null;
		}
		// A previous throw entry with the same ID is overwritten before the weapon leaves the
		// at-hand set.
		if (_throwDic.ContainsKey(serverID))
		{
			_throwDic[serverID] = _tempDic[serverID];
		}
		else
		{
			_throwDic.Add(serverID, _tempDic[serverID]);
		}
		_tempDic.Remove(serverID);
		return _throwDic[serverID];
	}

	/// <summary>
	/// 切换武器装备时传相关参数
	/// </summary>
	public object[] TransitionWeaponData
	{
		get
		{
			if (curWeaponItem == null)
			{
				return null;
			}
			object[] objs = curWeaponItem.GetDataForThird;
			if (objs != null)
			{
				int[] skadaageList = FightPlayerDataManager.Inst.GetDefValue(PhotonNetwork.player.ID);
				objs[3] = FightPlayerDataManager.Inst.GetMaxBodyArmor(PhotonNetwork.player.ID);
				objs[4] = skadaageList[0];
				objs[5] = skadaageList[1];
				objs[6] = skadaageList[2];
			}
			return objs;
		}
	}
}
