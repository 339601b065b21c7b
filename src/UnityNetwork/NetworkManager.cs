/*
 * A packet queue shared between threads: the network thread adds packets and the main loop takes
 * them one at a time, both under a lock on the queue. The queue is static, so every instance
 * shares it, while Instance points to the most recently constructed manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



namespace UnityNetwork
{
    public class NetworkManager
    {
        private static Queue Packets = new Queue();		// 数据队列
        protected static NetworkManager _instance = null;
        // 静态对象
        public static NetworkManager Instance
        {
            get
            {
                return _instance;
            }
        }
        // 数据队列大小
        public int PacketSize
        {
            get { return Packets.Count; }
        }
        // 构造函数
        public NetworkManager()
        {
            _instance = this;
        }
        /// <summary>
        /// 添加准备处理的数据
        /// </summary>
        /// <param name="packet"></param>
        public void AddPacket(NetPacket packet)
        {
            // The lock is needed because AddPacket runs on the receive thread while GetPacket may
            // run on another thread.
            lock (Packets)
            {
                Packets.Enqueue(packet);
            }
        }
        /// <summary>
        /// 获得Net数据
        /// </summary> 
        /// <returns></returns>
        public NetPacket GetPacket()
        {
            lock (Packets)
            {
                // Returns null instead of throwing when the queue is empty, so callers can poll
                // until they get null.
                if (Packets.Count == 0) return null;

                return (NetPacket)Packets.Dequeue();
            }
        }

        public virtual void Update()
        {
        }

        // 释放资源
        public void Close()
        {
            // Drops every packet that has not been taken yet.
            lock (Packets)
            {
                Packets.Clear();
            }
        }
    }
}
