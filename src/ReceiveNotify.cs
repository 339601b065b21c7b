/*
 * A per-scene event notifier for received packets, kept in its own static queue, listener table
 * and isOff flag. Ids queued with AddMessage are broadcast in order on the next Update to
 * callbacks registered with Add. isOff turns true only after the Inst getter finds the
 * "__EventNotify" object, so enqueueing does nothing before then. CleanUp and OnDestroy set isOff
 * back to false and drop both the queue and the listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 收包子事件通知系统
/// </summary>
public class ReceiveNotify : MonoBehaviour
{
    /// <summary>
    /// Events raised by the packet decoders, keyed by the id of the packet they decode.
    /// </summary>
    public static class NetEvent
    {
        /// <summary>
        /// These ids are used as keys with Add and AddMessage.
        /// </summary>
        public const ushort Event_BuyDiamond = 7064;
        public const ushort Event_ChangeJudgeSuccess = 6162;
    }

    private static ReceiveNotify mInst;

    private EventNotifyBase<ushort> notify = new EventNotifyBase<UInt16>();

    /// <summary>
    /// Static and shared by every instance; only CleanUp empties it.
    /// </summary>
    static Queue<ushort> q = new Queue<ushort>();

    public static bool isOff = false; //标识是此游戏中

    private static ReceiveNotify Inst
    {
        get
        {
            if (mInst == null)
            {
                // This is the same object name NetToBattleNotify looks for, so both components can
                // share one GameObject while keeping separate queues and flags.
                GameObject temp_obj = GameObject.Find("__EventNotify");
                if (temp_obj != null)
                {
                    mInst = temp_obj.GetComponent<ReceiveNotify>();
                    if (mInst == null)
                    {
                        mInst = temp_obj.AddComponent<ReceiveNotify>();
                    }
                    isOff = true;
                }
            }
            return mInst;
        }
    }

    public static void AddMessage(ushort msg)
    {
        if (!isOff)
        {
            return;
        }
        q.Enqueue(msg);
    }

    public static void Add(ushort key, Callback callback)
    {
        if (Inst == null)
        {
            return;
        }
        Inst.AddListener(key, callback);
    }

    public static void Release(ushort key)
    {
        if (Inst == null)
        {
            return;
        }
        Inst.ReleaseListener(key);
    }

    public static void Release(ushort key, Callback callback)
    {
        if (!isOff)
        {
            return;
        }
        Inst.ReleaseListener(key, callback);
    }

    static void Broadcastmsg(ushort key)
    {
        if (!isOff)
        {
            return;
        }
        Inst.Broadcast(key);
    }

    public static void CleanUpAll()
    {
        if (!isOff)
        {
            return;
        }
        Inst.CleanUp();
    }

    void Update()
    {
        // Drains everything queued so far in one frame, including ids enqueued by listeners during
        // the loop.
        if(q.Count >0 )
        while (q.Count > 0)
        {
            Broadcastmsg(q.Dequeue());
        }
    }

    void OnDestroy()
    {
        // Destroying the component clears the static queue and flag, so later AddMessage calls are
        // ignored until Inst is reached again.
        CleanUp();
        mInst = null;
    }

    void AddListener(ushort key, Callback callback)
    {
        notify.add(key, callback);
    }

    void ReleaseListener(ushort key, Callback callback)
    {
        notify.release(key, callback);
    }

    void ReleaseListener(ushort key)
    {
        notify.release(key);
    }

    void Broadcast(ushort key)
    {
        notify.broadcast(key);
    }

    public void CleanUp()
    {
        isOff = false;
        mInst = null;
        q.Clear();
        notify.CleanUp();
    }
}
