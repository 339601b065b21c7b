/*
 * Pools Sender records that hold an outgoing message's bytes, identifier and receipt flag while it
 * waits to be sent or acknowledged. Create takes one from a static stack preloaded with 20 and
 * gives it the next uuid; _release returns it, keeping at most 20. Reading content stamps tick,
 * which IsTimeOut measures against timeOut.
 */
using CS.Net;
using System.Collections.Generic;
using UnityEngine;

/**
 * 网络连接发送状态管理
 */
namespace CS.Net
{
    public class Sender
    {
        private static Stack<Sender> pool;
        private static int AUTO_COUNT = 0;

        private long tick;
        byte[] mContent;
        public int uuid;
        public ushort identifiers = 0;

        public byte receipt = 0;
        /// <summary>
        /// 数据发送超时
        /// </summary>
        public int timeOut = 5;

        public byte[] content
        {
            get
            {
                // Each read restarts the timeout clock, so callers read content at the moment of
                // sending.
                tick = System.DateTime.UtcNow.Ticks;
                return mContent;
            }
            set
            {
                mContent = value;
            }
        }
        /// <summary>
        /// 发送是否已结束
        /// </summary>
        public bool isComplete { get; set; }

        /// <summary>
        /// 超时
        /// </summary>
        public bool IsTimeOut {
            get {
                if (__DateTime.GetTimeStampSec(tick) > timeOut)
                    return true;
                else
                    return false;
            }
        }
       
        static Sender() {
            pool = new Stack<Sender>();
            for (int i = 0; i < 20; i++)
            {
                Sender _sender = new Sender();
                pool.Push(_sender);
            }
        }
        /// <summary>
        /// Clear this instance.
        /// </summary>
        public void Clear()
        {
            content = null;
        }


        public static Sender Create()
        {
            AUTO_COUNT++;
            if (pool.Count > 0)
            {
                Sender _sender = pool.Pop();
                // uuid counts every Create call; a pooled record keeps its old receipt and
                // identifiers until the caller sets them.
                _sender.uuid = AUTO_COUNT;
                return _sender;
            }
            else
            {
                Sender _sender = new Sender();
                _sender.uuid = AUTO_COUNT;
                return _sender;
            }
        }

        /// <summary>
        /// 回收
        /// </summary>
        public static void _release(Sender self)
        {
            // isComplete is reset for reuse; a record not kept because the pool is full has its
            // content dropped instead.
            self.isComplete = false;
            if (pool.Count < 20)
                pool.Push(self);
            else
                self.Clear();
        }
    }
}
