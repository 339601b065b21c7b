/*
 * Keeps one UavFightData per owner ID in a lazily created singleton. It updates HP by owner and
 * broadcasts a kill-event refresh when an entry is added, removed or killed.
 */
using System.Collections.Generic;

namespace Combat.UAV
{
	public class UavFightDataManager
	{
		private Dictionary<int, UavFightData> playerList;
		private static UavFightDataManager _inst;

		public UavFightDataManager()
		{
			playerList = new Dictionary<int, UavFightData>();
		}

		public static UavFightDataManager Inst
		{
			get
			{
				if (_inst == null)
				{
					_inst = new UavFightDataManager();
				}
				return _inst;
			}
		}

		public Dictionary<int, UavFightData> AllPlayer
		{
			get { return playerList; }
		}

		public void UpdateHp(int ownerID, int maxHp, int curHp)
		{
			if (playerList.ContainsKey(ownerID) == false) return;
			// Max is set before current HP so the curHp clamp uses the new maximum.
			playerList[ownerID].maxHp = maxHp;
			playerList[ownerID].curHp = curHp;
		}

		/// <summary>
		/// Returns the HP lost, never negative: current 800 updated to 650 returns 150, while a
		/// heal or an unknown owner returns 0.
		/// </summary>
		public int UpdateHp(int ownerID, int curHp)
		{
			int addHp = 0;
			if (playerList.ContainsKey(ownerID) == false) return 0;
			addHp = System.Math.Max(0, playerList[ownerID].curHp - curHp);
			playerList[ownerID].curHp = System.Math.Max(0, curHp);

			// 死亡，重新生成UAV时不会进入reset，所以在这里要写成refresh以显示血量
			if (curHp <= 0)
			{
				EventNotify.Broadcastmsg(ClientMessageId.BrocastKillEvent);
			}
			return addHp;
		}

		public UavFightData GetUavData(int ownerID)
		{
			if (playerList.ContainsKey(ownerID))
			{
				return playerList[ownerID];
			}
			return null;
		}

		public void AddUavData(UavFightData data)
		{
			// Only a new owner triggers the broadcast; an existing entry is replaced silently.
			if (playerList.ContainsKey(data.ownerID) == false)
			{
				playerList.Add(data.ownerID, data);
				EventNotify.Broadcastmsg(ClientMessageId.BrocastKillEvent);
			}
			else
			{
				playerList[data.ownerID] = data;
			}
		}

		public void RemoveFromPlayerList(UavFightData data)
		{
			if (playerList.ContainsKey(data.ownerID))
			{
				playerList.Remove(data.ownerID);
				EventNotify.Broadcastmsg(ClientMessageId.BrocastKillEvent);
			}
		}

		public void ClearPlayerList()
		{
			playerList.Clear();
		}
	}
}
