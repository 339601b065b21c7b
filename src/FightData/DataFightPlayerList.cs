/*
 * Keeps the latest known HP, AI flag and position of each fighter in one dictionary keyed by
 * player ID. Updates create an entry the first time an ID is seen and modify it in place
 * afterwards, and lookups of unknown IDs give null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FightData
{
    public class DataFightPlayerList
    {
        private Dictionary<int, DataFightPlayerData> playerList;

        private DataFightPlayerData checkItem;

        public DataFightPlayerList()
        {
            playerList = new Dictionary<int, DataFightPlayerData>();
        }

        /// <summary>
        /// Returns the live dictionary itself, so changes made by callers affect this store.
        /// </summary>
        public Dictionary<int, DataFightPlayerData> GetPlayerList
        {
            get { return playerList; }
        }

        public DataFightPlayerData GetPlayerInfo(int playerID)
        {
            if (playerList.ContainsKey(playerID))
            {
                return playerList[playerID];
            }

            return null;
        }

        /// <summary>
        /// An hp of -1 keeps the stored HP, which is 0 for a new entry. isAi is always overwritten,
        /// so leaving it out marks the player as not AI. The final indexer write inserts a new
        /// entry and simply reassigns an existing one.
        /// </summary>
        public void UpdatePlayerInfo(int playerID, Vector3 position, int hp = -1, bool isAi = false)
        {
            if (!playerList.ContainsKey(playerID))
            {
                checkItem = new DataFightPlayerData();
            }
            else
            {
                checkItem = playerList[playerID];
            }

            if (hp != -1)
            {
                checkItem.curHp = hp;
            }

            checkItem.isAi = isAi;
            checkItem.curPosition = position;
            playerList[playerID] = checkItem;
        }

        /// <summary>
        /// 进场中移除了
        /// </summary>
        /// <param name="playerID"></param>
        public void RemovePlayer(int playerID)
        {
            // Removing an unknown ID does nothing.
            if (!playerList.ContainsKey(playerID))
            {
                return;
            }
            playerList.Remove(playerID);
        }
    }

    public class DataFightPlayerData
    {
        private int _curHp;
        private bool _isAi;
        private Vector3 _curPosition;

        public DataFightPlayerData()
        {
            _curPosition = new Vector3();
        }

        public int curHp
        {
            get { return _curHp; }
            set { _curHp = value; }
        }

        public bool isAi
        {
            get { return _isAi; }
            set { _isAi = value; }
        }

        public Vector3 curPosition
        {
            get { return _curPosition; }
            set { _curPosition = value; }
        }
    }
}
