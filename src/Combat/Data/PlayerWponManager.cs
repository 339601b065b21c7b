/*
 * Lazily created registry that maps an owner id, taken from PhotonPlayer.ID, to that player's
 * PlayerWponCache. Add keeps the first cache registered for an id and ignores later ones, and Get
 * returns null for an unknown id. first is the cache of PhotonNetwork.player.
 */
using System.Collections.Generic;
using Fighting;

namespace Combat.Data
{
    /// <summary>
    /// 装备库管理器
    /// </summary>
    public class PlayerWponManager
    {
        static PlayerWponManager mInst;

        /// <summary>
        /// 用于单例模式
        /// </summary>
        public static PlayerWponManager Inst { get { if (mInst == null)mInst = new PlayerWponManager(); return mInst; } }

        /// <summary>
        /// OwnID , PlayerWponCache
        /// </summary>
        Dictionary<int, PlayerWponCache> dic = new Dictionary<int, PlayerWponCache>();

        /// <summary>
        /// Null until a cache has been added for the local player, for example by
        /// PlayerWponPackge.InitializeWeapon.
        /// </summary>
        public PlayerWponCache first { get { return Get(PhotonNetwork.player); } }

        public PlayerWponManager()
        {
        }

        public PlayerWponCache Get(PhotonPlayer player)
        {
            int ownerID = player.ID;
            return Get(ownerID);
        }

        public PlayerWponCache Get(int ownerID)
        {
            if (dic.ContainsKey(ownerID))
                return dic[ownerID];

            return null;
        }

        public void Add(PhotonPlayer player, PlayerWponCache cache)
        {
            Add(player.ID, cache);
        }

        public void Add(int ownerID, PlayerWponCache cache)
        {
            // A second Add for the same id is ignored, so replacing a cache needs Remove first.
            if (!dic.ContainsKey(ownerID)) 
                dic.Add(ownerID, cache);
        }

        public void Remove(PhotonPlayer player)
        {
            Remove(player.ID);
        }

        public void Remove(int ownerID)
        {
            if (dic.ContainsKey(ownerID)) 
                dic.Remove(ownerID);
        }

        public void Clear()
        {
            dic.Clear();
        }
    }
}
