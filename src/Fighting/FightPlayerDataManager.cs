/*
 * Keeps the per-match table of fighters, keyed by ownerID, behind a shared instance that is
 * created on first use, plus a side table of PvePropUseData keyed by id. Network and game code
 * write HP, armor, defense, position, team and invincibility into FightPlayerData entries through
 * guarded setters that ignore unknown IDs, and getters return fixed fallback values for those IDs.
 * The damage methods scale base damage, pass it through CalculateArmor, which wears down head or
 * body defense and recomputes ac, and pack the result with the remaining defenses. Adding a new
 * entry, leaving, removal, rebirth and a fall to zero HP broadcast UPDATE_TEAM_LIST.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Photon;
using static NormalEnumClass;

namespace Fighting
{

	/// <summary>
	/// Entries are looked up by the ownerID key. GetPlayerNameByServerId, GetWponIDByPlayerID and
	/// GetPlayerByPlayerId instead scan every value for a matching playerID, which is a different
	/// field.
	/// </summary>
	public class FightPlayerDataManager  
	{
		/// <summary>
		/// Main table mapping ownerID to fighter data. PlayerLeave keeps the entry and only sets
		/// leaveRoom; RemoveFromPlayerList and ClearPlayerList actually drop entries, and GetPlayer
		/// can add blank ones.
		/// </summary>
		private Dictionary<int, FightPlayerData> playerList;

		/// <summary>
		/// Prop-use records keyed by id. AddSpecData replaces a record with the same id, and
		/// OnPlayerReborn empties the whole table, not just one player's records.
		/// </summary>
		private Dictionary<int, PvePropUseData> specData;

		private static FightPlayerDataManager _inst;

		/// <summary>
		/// Bonus source read by InitWeaponDataArmor through AddBodyArmor. It is a separate instance
		/// from gain below.
		/// </summary>
		public DataFightItemGain FightItemTool = new DataFightItemGain();


		public FightPlayerDataManager()
		{
			playerList = new Dictionary<int, FightPlayerData>();
			specData = new Dictionary<int, PvePropUseData>();
		}

		/// <summary>
		/// Created on first read and reused afterwards; nothing here resets it, so clearing between
		/// matches goes through ClearPlayerList.
		/// </summary>
		public static FightPlayerDataManager Inst
		{
			get
			{
				if (_inst == null)
				{
					_inst = new FightPlayerDataManager();
				}

				return _inst;
			}
		}
		/// <summary>
		/// Returns the live dictionary, not a copy, so a caller that changes it changes the
		/// manager's state.
		/// </summary>
		public Dictionary<int, FightPlayerData> AllPlayer
		{
			get
			{
				return playerList;
			}
		}

		/// <summary>
		/// Damage bonus source that FightRunData.damage reads through AddDamagPer.
		/// </summary>
		public DataFightItemGain gain = new DataFightItemGain();


		/// <summary>
		/// Marks the entry instead of removing it, so its data stays readable while GetTeamNum and
		/// the team-filtered GetPlayerList calls skip it.
		/// </summary>
		public void PlayerLeave(int ownerID)
		{
			if (playerList.ContainsKey(ownerID))
			{
				playerList[ownerID].leaveRoom = true;
                EventNotify.Broadcastmsg(EventID.UPDATE_TEAM_LIST);
			}
		}

        /// <summary>
        /// Drops the entry entirely; an unknown ID is ignored and nothing is broadcast.
        /// </summary>
        public void RemoveFromPlayerList(int ownerID)
		{
            if (playerList.ContainsKey(ownerID))
            {
                playerList.Remove(ownerID);
                EventNotify.Broadcastmsg(EventID.UPDATE_TEAM_LIST);
            }
		}

		/// <summary>
		/// Empties the table without broadcasting UPDATE_TEAM_LIST and leaves the spec data
		/// untouched.
		/// </summary>
		public void ClearPlayerList()
		{
			playerList.Clear();
		}

		/// <summary>
		/// Linear search on playerID rather than the ownerID key; returns the first match's name,
		/// or an empty string if there is none.
		/// </summary>
		public string GetPlayerNameByServerId(int serverId)
		{
			string playername = string.Empty;
			foreach (FightPlayerData data in Inst.playerList.Values)
			{
				if (data.playerID == serverId)
				{
					playername = data.playerName;
					break;
				}
			}
			return playername;
		}

		/// <summary>
		/// Remove-then-add makes this an upsert: a second record with the same id replaces the
		/// first.
		/// </summary>
		public void AddSpecData(PvePropUseData data)
		{
			if (specData.ContainsKey(data.id))
			{
				specData.Remove(data.id);
			}
			specData.Add(data.id, data);
		}

		/// <summary>
		/// Only a brand-new ownerID triggers UPDATE_TEAM_LIST. Replacing an existing entry swaps
		/// the object silently, so references held elsewhere to the old FightPlayerData no longer
		/// see updates. Both paths then send AddPlayerData_Kill_Message with the ownerID.
		/// </summary>
		public void AddPlayerData(FightPlayerData data)
		{
			if (!playerList.ContainsKey(data.ownerID))
			{
                playerList.Add(data.ownerID, data);
                EventNotify.Broadcastmsg(EventID.UPDATE_TEAM_LIST);
			}
			else
			{
				playerList[data.ownerID] = data;
			}
            EventNotify.Broadcastmsg(EventID.AddPlayerData_Kill_Message, data.ownerID);
		}

		public PvePropUseData GetSpecData(int id)
		{
			if (specData.ContainsKey(id))
			{
				return specData[id];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Clears every spec record, whichever player was reborn.
		/// </summary>
		public void OnPlayerReborn()
		{
			specData.Clear();
		}

		/// <summary>
		/// 根据ownerid重生玩家
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="curHp"></param>
		public void PlayerReborn(int ownerID, int curHp, Vector3 position, Quaternion rotation)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			// Reborn HP becomes both the current and the maximum value, so a player reborn with
			// 800 has 800/800 even if the old maximum was higher.
			playerList[ownerID].curHp = curHp;
			playerList[ownerID].maxHp = curHp;

			//重生坐标
			playerList[ownerID].position = position;
			playerList[ownerID].rotation = rotation;
            EventNotify.Broadcastmsg(EventID.UPDATE_TEAM_LIST);
		}

		/// <summary>
		/// 根据ownerid及伤害值，扣除当前生命值
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="curHp"></param>
		public int UpdateHp(int ownerID, int curHp)
		{
			int damage = 0;
			if (!playerList.ContainsKey(ownerID))
			{
				return 0;
			}
			// Damage is the drop from the stored HP and is never negative. Going from 100 to 70
			// returns 30, a heal from 70 to 90 returns 0, and going from 100 to -5 returns 105
			// while storing 0.
			damage = Math.Max(0, playerList[ownerID].curHp - curHp);
			playerList[ownerID].curHp =  Math.Max(0,curHp);
			// Tests the raw argument, so any report at or below zero broadcasts the team list
			// again, even when the player was already at 0.
			if (curHp <= 0)
            {
                EventNotify.Broadcastmsg(EventID.UPDATE_TEAM_LIST);
			}
			return damage;
		}

		/// <summary>
		/// 更新玩家血量与最大血量
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="maxHp"></param>
		/// <param name="curHp"></param>
		public void UpdateHp(int ownerID, int maxHp, int curHp)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			// Stores both values as given: no clamping, no broadcast and no check that curHp fits
			// within maxHp.
			playerList[ownerID].maxHp = maxHp;
			playerList[ownerID].curHp = curHp;
		}

		public void AddBodyDef(int ownerID, int def)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}

			// ac is not recomputed here; it changes only on the next CalculateAC.
			playerList[ownerID].bodyDef += def;
		}

		/// <summary>
		/// 更新玩家身体装甲
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="bodyArmor"></param>
		public void UpdateBodyArmor(int ownerID, int bodyArmor, bool isReduce = true)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			// With isReduce the amount is subtracted; otherwise it becomes the new value. Either
			// way the result is floored at 0, so ac 30 reduced by 50 ends at 0. CalculateAC later
			// overwrites ac from the defense values.
			if (isReduce)
			{
				playerList[ownerID].ac -= bodyArmor;
			}
			else
			{
				playerList[ownerID].ac = bodyArmor;
			}
			playerList[ownerID].ac = Mathf.Max(0, playerList[ownerID].ac);
		}

		/// <summary>
		/// 更新装甲最大值
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="bodyArmor"></param>
		public void UpdateMaxBodyArmor(int ownerID, int bodyArmor)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			// maxArmor is the divisor in CalculateAC and the on/off switch in CalculateArmor: a
			// value of 0 or less turns armor reduction off for this player.
			playerList[ownerID].maxArmor = bodyArmor;
		}

		/// <summary>
		/// 更新玩家防具值
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="bodyDef"></param>
		public void UpdateDefValue(int ownerID, int headDef, int bodyDef, int boomDef)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			playerList[ownerID].headDef = headDef;
			playerList[ownerID].bodyDef = bodyDef;
			playerList[ownerID].boomDef = boomDef;
		}

		public void UpdateSeat(int ownerID, Vector3 position, Quaternion rotation)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			playerList[ownerID].position = position;
			playerList[ownerID].rotation = rotation;
		}
		
		/// <summary>
		/// 跟据OwnerID设置Y轴朝向角度
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="eulerAnglesY"></param>
		public void UpdateSeatY(int ownerID, float eulerAnglesY)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			playerList[ownerID].eulerAnglesY = eulerAnglesY;
		}

		public void SetTeamForOwner(int ownerID, FightTeam team)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			playerList[ownerID].team = team;
		}

		public void SetSkinForOwner(int ownerID, int skinid)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			playerList[ownerID].skinID = skinid;
		}

		public void UpdateSpawnedLocking(int ownerID, bool eFlag)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			// god is the invincibility flag that GetSpawnedLocking reads back.
			playerList[ownerID].god = eFlag;
		}

		/// <summary>
		/// 设置所有玩家的无敌状态
		/// </summary>
		/// <param name="eFlag"></param>
		public void UpdateSpawnedLocking(bool eFlag)
		{
			// Applies to every non-null entry, including those marked leaveRoom.
			foreach (FightPlayerData data in playerList.Values)
			{
				if (data == null)
					continue;
				data.god = eFlag;
			}
		}

		/// <summary>
		/// 获取OwnerID的Hp值
		/// </summary>
		/// <param name="ownerID"></param>
		/// <returns></returns>
		public int GetHp(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return 0;
			}
			return playerList[ownerID].curHp;
		}

		/// <summary>
		/// 获取玩家队伍总数
		/// </summary>
		/// <param name="teamName"></param>
		/// <returns></returns>
		public int GetTeamNum(FightTeam teamName)
		{
			// Counts non-null entries on the given team that have not left; dead players are still
			// counted.
			int num = 0;
			foreach (FightPlayerData data in playerList.Values)
			{
				if (data == null || teamName != data.team || data.leaveRoom)
					continue;
				++ num;
			}
			return num;
		}

		public int GetMaxHp(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				// Unknown owners report a maximum of 1000 rather than 0.
				return 1000;
			}
			return playerList[ownerID].maxHp;
		}

		public int GetRankByOwner(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return 0;
			}
			return playerList[ownerID].rank;
		}

		public int GetBodyArmor(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return 0;
			}
			return playerList[ownerID].ac;
		}

		public int GetMaxBodyArmor(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return 0;
			}
			return playerList[ownerID].maxArmor;
		}

		public int[] GetDefValue(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				// Unknown owners get {1,1,1}. The order head, body, boom matches the defense slots
				// in the damage result arrays.
				return new int[3]{1,1,1};
			}

			return new int[3]{	playerList[ownerID].headDef,
							playerList[ownerID].bodyDef,
							playerList[ownerID].boomDef
							};
		}
		
		public Vector3 GetPosition(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return Vector3.zero;
			}
			return playerList[ownerID].position;
		}

		public Quaternion GetRotation(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return Quaternion.identity;
			}
			return playerList[ownerID].rotation;
		}

		public bool GetIsDead(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				// A missing entry counts as dead. A present one reports its isDead flag, which
				// none of the HP updates here change.
				return true;
			}

			return playerList[ownerID].isDead;
		}

		public string GetPlayerName(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return string.Empty;
			}

			return playerList[ownerID].playerName;
		}

		public FightTeam GetPlayerTeam(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return FightTeam.None;
			}

			return playerList[ownerID].team;
		}

		public bool GetSpawnedLocking(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				// A missing entry reports true, the same as an invincible player.
				return true;
			}

			return playerList[ownerID].god;
		}
		/// <summary>
		/// 更新完当前玩家所有信息，更新玩家存活回合数
		/// </summary>
		public void UpdateSurvive()
		{
			Dictionary<int, FightPlayerData> playerData = AllPlayer;
			// Iterates the live table. Each HumanNormal or MonKiller entry gains one survive count
			// per call, other InfTypes gain nothing, and leaveRoom entries are included.
			foreach(KeyValuePair<int, FightPlayerData> item in playerData)
			{
				if( item.Value.InfType == EInfType.HumanNormal ||
					item.Value.InfType == EInfType.MonKiller )
				{
					item.Value.survive++;
				}
			}
		}

		/// <summary>
		/// 子弹传伤害
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="bodyCoefficient">身体系数</param>
		/// <param name="isHeader">是否是爆头</param>
		/// <param name="baseHurt">基础伤害</param>
		/// <param name="rangeCoefficient">距离系数</param>
		/// <param name="distance">枪距使用者距离</param>
		/// <param name="wponID">使用者武器</param>
		/// <returns></returns>
		public object[] DoDamageBullet(int ownerID, int bodyCoefficient, bool isHeader, int baseHurt, int rangeCoefficient, int distance, int wponID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return null;
			}
			FightPlayerData checkPlayer = playerList[ownerID];

			// A target already at 0 HP yields null, so hits on the dead produce no result.
			if (checkPlayer.curHp <= 0)
			{
				return null;
			}

			float playerHurt = 0; 

			// Linear falloff over distance × rangeCoefficient against 150000, floored at 10% of
			// baseHurt. Example: baseHurt 100, distance 500, rangeCoefficient 60 gives 100 ×
			// 120000/150000 = 80; once the product reaches 135000 the floor of 10 applies.
			playerHurt = baseHurt * ((150000 - distance * rangeCoefficient) * 1f / 150000f);
			playerHurt = playerHurt < baseHurt * 0.1f ? (int)(baseHurt * 0.1f) : playerHurt;

			// Scales by bodyCoefficient relative to BattleNormalConst.Coefficient; a
			// bodyCoefficient equal to that constant leaves the value unchanged.
			playerHurt = playerHurt * bodyCoefficient / BattleNormalConst.Coefficient;

			// A non-positive result, for example from bodyCoefficient 0, returns null before any
			// armor is touched.
			if (playerHurt <= 0)
			{
				return null;
			}
			
			// Armor wears down the target's defense as a side effect, so this call changes state
			// even though the method only returns data.
			CalculateArmor(checkPlayer, ref playerHurt, isHeader, wponID, false);

			playerHurt = (int)playerHurt;

			// Result layout: [0] final damage, [1..3] head, body and boom defense after the hit,
			// [4] headshot flag, [5..8] fixed at -1.
			object[] playerHertData = new object[] { (int)playerHurt, checkPlayer.headDef, checkPlayer.bodyDef, checkPlayer.boomDef, isHeader, -1, -1, -1, -1};
			
			return playerHertData;
		}

		/// <summary>
		/// 子弹传伤害（使用目标枪的数据，灼热瞄准镜功能用）
		/// </summary>
		/// <param name="bodyCoefficient">身体系数</param>
		/// <param name="isHeader">是否是爆头</param>
		/// <param name="baseHurt">基础伤害</param>
		/// <param name="rangeCoefficient">距离系数</param>
		/// <param name="distance">枪距使用者距离</param>
		/// <param name="wponID">使用者武器ID</param>
		/// <returns></returns>
		public object[] DoDamageBulletMpeBOT(int ownerID, int bodyCoefficient, bool isHeader, int baseHurt, int rangeCoefficient, int distance, int wponID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return null;
			}
			FightPlayerData checkPlayer = playerList[ownerID];

			if (checkPlayer.curHp <= 0)
			{
				return null;
			}
			float playerHurt = 0;      

			// Falloff is expressed per thousand and divided by BattleNormalConst.Coefficient, with
			// a floor of 30% of baseHurt instead of 10%. This is the same formula as
			// CalBulletHurt, so a shooter's prediction matches this path before armor.
			playerHurt = baseHurt * (1000f - distance * rangeCoefficient * 0.1f) / BattleNormalConst.Coefficient;
			playerHurt = playerHurt < baseHurt * 0.3f ? (int)(baseHurt * 0.3f) : playerHurt;
			playerHurt = playerHurt * bodyCoefficient / BattleNormalConst.Coefficient;

			if (playerHurt <= 0)
			{ 
				return null;
			}
			
			CalculateArmor(checkPlayer, ref playerHurt, isHeader, wponID, false);

			playerHurt = (int)playerHurt;

			object[] playerHertData = new object[] { (int)playerHurt, checkPlayer.headDef, checkPlayer.bodyDef, checkPlayer.boomDef, isHeader , -1, -1, -1, -1};

			return playerHertData;
		}

		/// <summary>
		/// 用服务器的属性计算子弹伤害（用于使用者客户端预测子弹伤害）
		/// </summary>
		/// <param name="baseHurt"></param>
		/// <param name="distance"></param>
		/// <param name="bodyCoefficient"></param>
		/// <param name="rangeCoefficient"></param>
		/// <returns></returns>
		public int CalBulletHurt(int baseHurt, int distance, int bodyCoefficient, int rangeCoefficient)
		{
			float playerHurt = 0;

			// Same falloff, floor and body scaling as DoDamageBulletMpeBOT, but with no target
			// lookup, no armor and no null on zero, so the value is pre-armor damage.
			playerHurt = baseHurt * (1000f - distance * rangeCoefficient * 0.1f) / BattleNormalConst.Coefficient;
			playerHurt = playerHurt < baseHurt * 0.3f ? (int)(baseHurt * 0.3f) : playerHurt;
			playerHurt = playerHurt * bodyCoefficient / BattleNormalConst.Coefficient;

			return (int)playerHurt;
		}

		/// <summary>
		/// 手雷传伤害
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="damage"></param>
		/// <param name="range"></param>
		/// <param name="distance"></param>
		/// <returns></returns>
		public object[] DoDamageGrenade(int ownerID, int damage, int range, float distance, int wponID)
		{
			// An unknown ownerID returns null, like the bullet methods.
			if (!playerList.ContainsKey(ownerID))
			{
				return null;
			}
			FightPlayerData checkPlayer = playerList[ownerID];

			if (checkPlayer.curHp <= 0)
			{
				return null;
			}
			float playerHurt = damage;
			// Linear falloff that reaches zero at range. Example: damage 200, range 10, distance 4
			// gives 200 × 0.6 = 120; at distance 10 or beyond the value is 0 or less and null is
			// returned.
			playerHurt *= 1f - distance / range;
			if (playerHurt <= 0)
			{
				return null;
			}
			
			// Grenade hits are passed as non-headshots, so only bodyDef is worn down.
			CalculateArmor(checkPlayer, ref playerHurt, false, wponID, true);

			// The float is truncated only when packed, in the same layout as the bullet results
			// with the headshot slot false.
			object[] playerHertData = new object[] { (int)playerHurt,checkPlayer.headDef, checkPlayer.bodyDef, checkPlayer.boomDef, false , -1, -1, -1, -1};

			return playerHertData;
		}

		/// <summary>
		/// 计算装甲
		/// </summary>
		/// <param name="ownerID"></param>
		/// <param name="hurtValue"></param>
		public void CalculateArmor(int ownerID, ref float hurtValue, bool isHeader, int wponID, bool isGrenade)
		{
			// Unknown owners leave hurtValue unchanged.
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}
			CalculateArmor(playerList[ownerID], ref hurtValue, isHeader, wponID, isGrenade);
		}

		public void CalculateArmor(FightPlayerData checkPlayer, ref float hurtValue, bool isHeader, int wponID, bool isGrenade)
		{
			//如果玩家装甲最大值大于0，则换算伤害到装甲減免
			if (checkPlayer.maxArmor > 0)
			{
				// Runs only when maxArmor is above 0. The armor's share of the damage is then
				// hurtValue × (1 − penetrate/1000).
				float suffer = 0;
				int penetrate = 0;

				DataItemBase wpon_Use = null;

				// wponID / 1000000 is the ID's millions part. A value of 2 or 3 gives penetrate
				// 800, so armor takes 20%; other IDs get 1000, so armor absorbs nothing and
				// hurtValue is unchanged.
				if (wponID / 1000000 == 2 || wponID / 1000000 == 3)
				{
					penetrate = 800;
				}
				else if (wpon_Use == null )
				{
					penetrate = 1000;
				}
				else
				{
					penetrate = wpon_Use.penetrate;
				}

				suffer = hurtValue * (1 - penetrate * 0.001f);

				// Head or body defense is worn down by the absorbed amount; if that defense is
				// already 0 or less, armor absorbs nothing. A large hit can push defense below 0.
				if (isHeader)
				{
					if (checkPlayer.headDef > 0)
					{
						checkPlayer.headDef -= (int)suffer;
					}
					else
					{
						suffer = 0f;
					}
				}
				else
				{
					if (checkPlayer.bodyDef > 0)
					{
						checkPlayer.bodyDef -= (int)suffer;
					}
					else
					{
						suffer = 0f;
					}
				}
				// ac is recomputed by looking the player up by ownerID, so a FightPlayerData that
				// is not in the table keeps its old ac.
				CalculateAC(checkPlayer.ownerID);
				// Example: a hurt of 80 from a weapon ID between 2000000 and 2999999 against
				// bodyDef 50 gives suffer 16, leaves bodyDef at 34 and hurtValue at 64.
				hurtValue = hurtValue - (int)suffer;
			}
		}

		/// <summary>
		/// 重新计算ＡＣ
		/// </summary>
		/// <param name="ownerID"></param>
		public void CalculateAC(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				return;
			}

			FightPlayerData data = playerList[ownerID];

			if (data.maxArmor <= 0)
			{
				data.ac = 0;
			}
			else
			{
				// ac is the remaining defense total as a truncated percentage of maxArmor: 10 + 34
				// + 20 = 64 over 80 gives 80. It can exceed 100 or go negative if the defenses do.
				data.ac = (int)((data.headDef + data.bodyDef + data.boomDef) * 100f / (data.maxArmor));
			}
		}

		/// <summary>
		/// 目前没有用
		/// </summary>
		/// <param name="ownerID"></param>
		public void DoDamagePVE(int ownerID)
		{
		}

		/// <summary>
		/// 根据PlayerID,获得使用武器的ID
		/// </summary>
		/// <param name="playerID"></param>
		/// <returns></returns>
		public int GetWponIDByPlayerID(int playerID)
		{
			// Returns the first entry whose playerID matches, or -1 if none does.
			foreach (FightPlayerData data in playerList.Values)
			{
				if (data.playerID == playerID)
				{
					return data.wponID;
				}
			}
			return -1;
		}

        public void PlayerRebornArmorData(int ownerID)
        {
            // Defense comes from GameProData's equipment list, not from anything stored on the
            // ownerID's entry.
            InitWeaponDataArmor(GameProData.Inst().equipList.getProtective(), ownerID);
        }
		/// <summary>
		/// 初始化防具属性
		/// </summary>
		/// <param name="equipID"></param>
		/// <param name="ownerID"></param>
		private void InitWeaponDataArmor(List<int> equipID, int ownerID)
		{
			DataItemForEquip equipItem = null;

			int body = 0;
			int boom = 0;
			int head = 0;
			for (int i = 0; i < equipID.Count; i++)
			{
				// Slots holding -1, and IDs the item manager cannot resolve, are skipped.
				if (equipID[i] == -1)
					continue;
				equipItem = GameProData.Inst().ItemsDataManager.GetCurClickEquipData((equipID[i]));
				if (equipItem == null)
					continue;
				body += equipItem.curItemData.bodyDef;
				boom += equipItem.curItemData.boomDef;
				head += equipItem.curItemData.headDef;

			}

			// The item bonus goes only to body and is counted in maxArmor, so a fresh setup has
			// full armor. Example: head 20, body 30 + bonus 10, boom 10 gives maxArmor 70 and ac
			// 100.
			body += FightItemTool.AddBodyArmor;
			UpdateMaxBodyArmor(ownerID, head + boom + body);

			UpdateDefValue(ownerID, head, body, boom);

            // The maximum and the defenses are stored before this call, because CalculateAC
            // divides their sum by the maximum.
            CalculateAC(ownerID);
		}

        /// <summary>
        /// 获得玩家列表 参数1:队伍，参数2：是否检测死亡，参数3：是否死亡，参数4：是否包含僵尸
        /// </summary>
        /// <param name="teamName">队伍</param>
        /// <param name="isCheckDead">是否检测死亡</param>
        /// <param name="isDead">是否死亡</param>
        /// <param name="containRaidMon">是否包含僵尸</param>
        /// <returns></returns>
		public List<FightPlayerData> GetPlayerList(FightTeam teamName, bool isCheckDead = false, bool isDead = false, bool containRaidMon = false)
		{
			List<FightPlayerData> lst = new List<FightPlayerData>();
			foreach (FightPlayerData data in playerList.Values)
			{
				// FightTeam.None collects every non-null entry whose isDead flag is false,
				// filtered only for raid monsters; the check below then skips the team branch for
				// None.
				if (data != null && teamName == FightTeam.None && !data.isDead)
				{
					// mIsRaidMon entries are kept only when containRaidMon is true, and this holds
					// in every branch.
					if (containRaidMon || !data.mIsRaidMon)
						lst.Add(data);
				}
				// For a real team, entries on another team or marked leaveRoom are skipped.
				if (data == null || teamName == FightTeam.None || teamName != data.team || data.leaveRoom)
					continue;
				if (!isCheckDead)
				{
					if (containRaidMon || !data.mIsRaidMon)
						lst.Add(data);
				}
				else
				{
					// The death check uses curHp at or below 0, not the isDead flag; isDead
					// chooses whether dead or living entries are kept.
					if ((data.curHp <= 0) == isDead)
					{
						if (containRaidMon || !data.mIsRaidMon)
							lst.Add(data);
					}
				}
			}
			return lst;
		}

        /// <summary>
        /// 同上，但是用的是参数引用
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="teamName"></param>
        /// <param name="isCheckDead"></param>
        /// <param name="isDead"></param>
        /// <param name="watch">是否观察模式</param>
        /// <param name="containRaidMon"></param>
		public void GetPlayerList(ref List<FightPlayerData> lst, FightTeam teamName, bool isCheckDead = false, bool isDead = false, bool watch = false, bool containRaidMon = false)
		{
			// The caller's list is cleared and refilled, so the same list can be reused across
			// calls.
			lst.Clear();
			foreach (FightPlayerData data in playerList.Values)
			{
				// FightTeam.All matches any team, None matches nothing, and leaveRoom entries are
				// always skipped in this first pass.
				if (data == null || ((teamName != FightTeam.All && teamName != data.team) || teamName == FightTeam.None || data.leaveRoom))
					continue;
				if (!isCheckDead)
				{
					if (containRaidMon || !data.mIsRaidMon)
						lst.Add(data);
				}
				else
				{
					if ((data.curHp <= 0) == isDead)
					{
						if (containRaidMon || !data.mIsRaidMon)
							lst.Add(data);
					}
				}
			}
			// In watch mode with nothing found, a second pass ignores team and leaveRoom and keeps
			// entries by death state only; without isCheckDead this pass adds nothing.
			if (watch)
			{
				if (lst.Count <= 0)
				{
					foreach (FightPlayerData data in playerList.Values)
					{
						if (data == null )
							continue;
						if (isCheckDead)
						{
							if ((data.curHp <= 0) == isDead)
							{
								if (containRaidMon || !data.mIsRaidMon)
									lst.Add(data);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 通过OwnerID判断玩家数据列表是否存在
		/// </summary>
		/// <returns><c>true</c>, if the container was owned, <c>false</c> otherwise.</returns>
		/// <param name="ownerID">Owner I.</param>
		public bool Container(int ownerID)
		{
			// Once the round's player data has been received, or in an offline room, every ownerID
			// is accepted. Before that, only IDs of players currently in the Photon room are
			// accepted.
			if (PhotonTool.round.receivePlayerDataComplete || PhotonTool.lastRoomData.offline)
				return true;
			int playerNum = PhotonNetwork.playerList.Length;
			for (int i = 0; i < playerNum; i++)
			{
				if (PhotonNetwork.playerList[i].ID == ownerID)
					return true;
			}
			return false;
		}

		public int GetListCount()
		{
			return playerList.Count;
		}

		
		public FightPlayerData GetPlayer(int ownerID)
		{
			if (!playerList.ContainsKey(ownerID))
			{
				// An unknown ID that Container accepts gets a blank FightPlayerData holding only
				// ownerID, added without an UPDATE_TEAM_LIST broadcast; a later AddPlayerData for
				// that ID replaces it. Rejected IDs return null.
				if (Container(ownerID))
				{
					FightPlayerData data = new FightPlayerData();
					data.ownerID = ownerID;
					playerList.Add(ownerID, data);
				}
			}
			if (playerList.ContainsKey(ownerID))
			{
				return playerList[ownerID];
			}
			return null;
		}

		/// <summary>
		/// Searches by playerID, not the ownerID key, and returns the first match or null.
		/// </summary>
		public FightPlayerData GetPlayerByPlayerId(int playerId)
		{

			foreach (FightPlayerData data in playerList.Values)
			{
				if (data.playerID == playerId)
				{
					return data;
				}
			}
			return null;
		}


		/// <summary>
		/// 获取自已的重生数据
		/// </summary>
		/// <returns></returns>
		public FightPlayerData GetSelf()
		{

			// Uses the local Photon player's ID, so the first call can create the local entry.
			return GetPlayer(PhotonNetwork.player.ID);
		}

	}
}
