/*
 * Defines a kick-vote record and a lazily created shared store of pending votes keyed by voter id.
 * Adding a vote replaces any earlier vote from the same voter, then calls _onGetKickData if it is
 * set. Callers take the next vote with GetNextData, remove it by key, and call SwapTimeOnSecond to
 * count each vote's time down.
 */
using UnityEngine;
using System.Collections.Generic;



    public class DataKick
    {
        public string sendPlayerName = string.Empty;    //投票者的名字
        public int sendPlayerId = 0;      //投票者的ID

        public string kickPlayerName = string.Empty;    //被踢的名字
        public int kickPlayerId = 0;    //被踢的ID

        public string errorId = string.Empty;  //2008 踢人表
        /// <summary>
        /// Remaining seconds of the vote; SwapTimeOnSecond lowers it by one per call and stops at
        /// zero.
        /// </summary>
        public float time = 0;    //踢人时间


        public override string ToString()
        {
            return string.Format("[DataKick ssender:{0} ,sender: {1} , kickID: {2} , kickName: {3}]",
            sendPlayerId,sendPlayerName, kickPlayerId, kickPlayerName);
        }
    }

    //缓存投票踢人玩家
    public class DataKickManager
    {
        private static DataKickManager _Inst;
        public delegate void OnGetKickData();
        public OnGetKickData _onGetKickData;

        public delegate void OnSeldBeKick();
        public OnSeldBeKick _onSeldBeKick;
         
		/// <summary>
        /// 存放一个投票踢人的队列
        /// </summary>
		public Dictionary<int,DataKick> _list = new Dictionary<int, DataKick>();

        /// <summary>
        /// 单实例
        /// </summary>
        /// <returns></returns>
        public static DataKickManager Inst()    
        {
            if (_Inst == null)
            {
                _Inst = new DataKickManager();
            }
            return _Inst;
        }

        /// <summary>
        /// 添加一个投票踢人
        /// </summary>
        public void AddKickData(DataKick vData)
        {
            // One entry per voter: a second vote from sender 12 overwrites the first rather than
            // adding another, and the callback fires in both cases.
            if (!_list.ContainsKey(vData.sendPlayerId))
            {
                _list.Add(vData.sendPlayerId, vData);
            }
            else
            {
                _list[vData.sendPlayerId] = vData;
            }

            if (_onGetKickData != null)
            {
                _onGetKickData();
            }
        }

        /// <summary>
        /// 移除某个数据
        /// </summary>
        /// <returns></returns>
        public void RemoveData(int vKey)
        {
            // Removing a key that is absent does nothing.
            if (_list.ContainsKey(vKey))
            {
                _list.Remove(vKey);

            }
        }
        /// <summary>
        /// Returns the first entry the dictionary enumerates, or null when it is empty. The entry
        /// is not removed, so the caller removes it with RemoveData.
        /// </summary>
        public DataKick GetNextData()
        {
            DataKick vData = null;

            foreach (int vKey in _list.Keys)
            {
                vData = _list[vKey];
                break;
            }
 
            return vData;
        }


        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }
        public void SwapTimeOnSecond()
        {
            // Only fields of the stored records change, not the dictionary itself, so updating
            // them while enumerating the keys is allowed. A time of 0.5 goes to -0.5 and is
            // clamped to 0.
            foreach (int vKey in _list.Keys)
            {
                _list[vKey].time --;


                if (_list[vKey].time <= 0)
                {
                    _list[vKey].time = 0;
                }
            }
        }
    }
