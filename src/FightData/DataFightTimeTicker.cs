/*
 * Holds named countdown records in a dictionary owned by a Unity component. The dictionary is
 * created in Start, so adding or removing timers relies on Start having run first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace FightData
{
    public class TimeTickClass
    {
        public string key;
        public int totalTick;
        public int curTick;
        public long startTick;
    }

    /// <summary>
    /// 逐时执行公共类，应用场合，倒计时机关什么的
    /// </summary>
    public class DataFightTimeTick : MonoBehaviour
    {
        private Dictionary<string, TimeTickClass> TimeEventList;
        private void Start()
        {
            TimeEventList = new Dictionary<string, TimeTickClass>();
        }

        private void Update()
        {
            if (TimeEventList.Count <= 0)
            {
                return;
            }
            foreach (TimeTickClass item in TimeEventList.Values)
            {

            }
        }

        /// <summary>
        /// A key that is already present is ignored, which keeps the first record and its start
        /// time. The start is stamped in UTC ticks, and curTick stays 0.
        /// </summary>
        public void AddTimeTick(string key, int totalTick)
        {
            if (TimeEventList.ContainsKey(key))
            {
                return;
            }
            TimeTickClass newTimeTick = new TimeTickClass();
            TimeEventList[key] = newTimeTick;
            newTimeTick.totalTick = totalTick;
            newTimeTick.key = key;
            newTimeTick.startTick = DateTime.UtcNow.Ticks;
        }

        /// <summary>
        /// Removing a missing key does nothing.
        /// </summary>
        public void RemoveTimeTick(string key)
        {
            if (TimeEventList.ContainsKey(key))
            {
                TimeEventList.Remove(key);
            }
        }
    }
}
