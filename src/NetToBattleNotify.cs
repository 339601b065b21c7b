/*
 * A static front for an event notifier component that sits on the GameObject named
 * "__EventNotify". Ids queued with AddMessage are broadcast in order on that component's next
 * Update to the callbacks registered with Add. isOff turns true only when the Inst getter finds
 * that object. Until Add or Release(key) has touched Inst, AddMessage, Release with a callback and
 * CleanUpAll do nothing. CleanUp and OnDestroy set isOff back to false and drop both the queued
 * ids and the listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NetToBattleNotify : MonoBehaviour
{
    private static NetToBattleNotify mInst;

    private EventNotifyBase<ushort> notify = new EventNotifyBase<UInt16>();

    /// <summary>
    /// The queue is static, so it is shared across instances and emptied only by CleanUp.
    /// </summary>
    static Queue<ushort> q = new Queue<ushort>();

    public static bool isOff = false; //标识是此游戏中

    /// <summary>
    /// Adds the component when the object lacks it. Returns null when no "__EventNotify" object
    /// exists, and Add and Release(key) check for that.
    /// </summary>
    private static NetToBattleNotify Inst
    {
        get
        {
            if (mInst == null)
            {
                GameObject temp_obj = GameObject.Find("__EventNotify");
                if (temp_obj != null)
                {
                    mInst = temp_obj.GetComponent<NetToBattleNotify>();
                    if (mInst == null)
                    {
                        mInst = temp_obj.AddComponent<NetToBattleNotify>();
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
        // The whole queue is drained in one frame. Ids that a listener enqueues during the drain
        // are broadcast in the same loop.
        if (q.Count > 0)
            while (q.Count > 0)
            {
                Broadcastmsg(q.Dequeue());
            }
    }

    void OnDestroy()
    {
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
        // After a cleanup, the next Inst access finds the object again and turns isOff back on.
        isOff = false;
        mInst = null;
        q.Clear();
        notify.CleanUp();
    }
}
