/*
 * Registry of active buffs keyed by server id, with lookups by id or by target and type, removal
 * of all buffs for one owner, and a shield check. Init must run before any other call, since it
 * creates the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class UavBuffManagerBase
{
    protected Dictionary<int, UavBuffBase> _list;
    public Dictionary<int, UavBuffBase> BuffList
    {
        get
        {
            return _list;
        }
    }

    public virtual void Init()
    {
        _list = new Dictionary<int, UavBuffBase>();
    }

    public virtual void OnUpdate()
    {

    }

    public virtual void AddBuff(int serverId, UavBuffBase buff)
    {
        // Assigning by key replaces any buff already stored under the same id.
        _list[serverId] = buff;
    }

    public virtual void RemoveBuff(int serverId)
    {
        // Removes the entry only; the buff itself is not finished here.
        _list.Remove(serverId);
    }

    public virtual UavBuffBase GetBuffByType(int targetId, int type)
    {
        foreach (UavBuffBase buffExi in _list.Values)
        {
            // Position-based buffs have no Container and never match; the first match in
            // enumeration order is returned.
            if(buffExi.Container!=null&&buffExi.Container.ID == targetId && buffExi.BuffData.type == type)
            {
                return buffExi;
            }
        }
        return null;
    }

    public virtual UavBuffBase GetBuffByServerId(int serverId)
    {
        if (_list.ContainsKey(serverId))
        {
            return _list[serverId];
        }
        return null;
    }

    public void ClearBuffByOwnerId(int ownerId)
    {
        List<int> buffIdList = new List<int>();
        foreach (UavBuffBase buff in _list.Values)
        {
            if (buff.Container != null && buff.Container.ID == ownerId)
            {
                buff.Finish();
                buffIdList.Add(buff.ServerId);
            }
        }
        // Buffs are finished during the scan, and removal waits until the enumeration is over.
        for (int i = 0; i < buffIdList.Count; i++)
        {
            RemoveBuff(buffIdList[i]);
        }
    }

    /// <summary>
    /// True when any stored buff, on any target, is a BuffTrap or a Shield.
    /// </summary>
    public bool HasShield()
    {
        foreach (UavBuffBase buff in _list.Values)
        {
            if (buff.BuffData.type == (int)BuffType.BuffTrap||buff.BuffData.type==(int)BuffType.Shield)
            {
                return true;
            }
        }
        return false;
    }
}
