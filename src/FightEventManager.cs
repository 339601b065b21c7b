/*
 * Routes named fight events to C# listeners and to one Lua-facing callback through a shared
 * instance created on first access. eventList holds one combined delegate per key, where null
 * means the key is known but has no listeners, and eventListForlua names the keys that are also
 * forwarded to OnFightEventForLua. Each dispatch first calls the Lua callback, when the key is
 * registered for it and the callback is set, and then calls the C# listeners with the same
 * argument array. Byte overloads key by key.ToString(), so byte 7 and the string "7" share one
 * entry.
 */
using System;
using System.Collections.Generic;

/**
 *
 * 客户端战斗事件统一管理类
 *
 **/
public class FightEventManager
{
    public delegate void Callback(object[] arg1);
    public delegate void FightEventCallBack(string key, object[] arg1);

    private static FightEventManager _instance;
    public FightEventCallBack OnFightEventForLua;
    private Dictionary<string, Delegate> eventList = new Dictionary<string, Delegate>();
    private List<string> eventListForlua = new List<string>();
    public FightEventManager()
    {

    }
    public static FightEventManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new FightEventManager();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Duplicates are ignored, so one RemoveEventForLua call undoes any number of registrations.
    /// </summary>
    public void RegisterEventForLua(string key)
    {
        if (!eventListForlua.Contains(key))
        {
            eventListForlua.Add(key);
        }
    }
    public void RemoveEventForLua(string key)
    {
        if (eventListForlua.Contains(key))
        {
            eventListForlua.Remove(key);
        }
    }
    /// <summary>
    /// Combining the null entry that CheckEvent creates with callback yields callback alone; adding
    /// the same callback twice makes it run twice per dispatch.
    /// </summary>
    public void AddListener(string key, Callback<object[]> callback)
    {
        CheckEvent(key);
        this.eventList[key] = (Callback<object[]>)this.eventList[key] + callback;
    }

    /// <summary>
    /// An unknown key returns without creating an entry; removing the last callback leaves a null
    /// entry rather than deleting the key.
    /// </summary>
    public void ReleaseListener(string key, Callback<object[]> callback)
    {
        if (!this.eventList.ContainsKey(key))
        {
            return;
        }
        this.eventList[key] = (Callback<object[]>)this.eventList[key] - callback;
    }

    /// <summary>
    /// Listeners get a null array here, and an unknown key gets an empty entry from CheckEvent
    /// instead of failing.
    /// </summary>
    public void DispatchEvent(string key)
    {
        object[] arg1 = null;
        this.CheckEvent(key);
        if (this.eventListForlua.Contains(key) && this.OnFightEventForLua != null)
        {
            this.OnFightEventForLua(key.ToString(), arg1);
        }
        if (((Callback<object[]>)this.eventList[key]) != null)
        {
            ((Callback<object[]>)this.eventList[key])(arg1);
        }
    }

    public void DispatchEvent(string key, params object[] arg1)
    {
        this.CheckEvent(key);
        if (this.eventListForlua.Contains(key) && this.OnFightEventForLua != null)
        {
            this.OnFightEventForLua(key, arg1);
        }
        if (((Callback<object[]>)this.eventList[key]) != null)
        {
            ((Callback<object[]>)this.eventList[key])(arg1);
        }
    }

    public void RegisterEventForLua(byte key)
    {

        if (!this.eventListForlua.Contains(key.ToString()))
        {
            this.eventListForlua.Add(key.ToString());
        }

    }
    public void AddListener(byte key, Callback<object[]> callback)
    {
        CheckEvent(key.ToString());
        this.eventList[key.ToString()] = (Callback<object[]>)this.eventList[key.ToString()] + callback;
    }

    public void ReleaseListener(byte key, Callback<object[]> callback)
    {
        if (!this.eventList.ContainsKey(key.ToString()))
        {
            return;
        }
        this.eventList[key.ToString()] = (Callback<object[]>)this.eventList[key.ToString()] - callback;
    }



    public void DispatchEvent(byte key, object[] arg1)
    {
        this.CheckEvent(key.ToString());
        if (this.eventListForlua.Contains(key.ToString()) && this.OnFightEventForLua != null)
        {
            this.OnFightEventForLua(key.ToString(), arg1);
        }
        if (((Callback<object[]>)this.eventList[key.ToString()]) != null)
        {
            ((Callback<object[]>)this.eventList[key.ToString()])(arg1);
        }
    }

    public void CheckEvent(string key)
    {

        if (!this.eventList.ContainsKey(key))
        {
            this.eventList.Add(key, null);
        }
    }
    /// <summary>
    /// Drops every C# listener and the Lua callback; later dispatches recreate empty entries as
    /// needed.
    /// </summary>
    public void CleanUp()
    {
        this.eventList.Clear();
        eventListForlua.Reverse();
        OnFightEventForLua = null;
    }
}
