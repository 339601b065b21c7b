/*
 * Keeps a target's active buffs in insertion order for adding, removing and lookup, and answers
 * whether the target can be attacked.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BuffList
{
    private List<BuffBase> _list;

    public BuffList()
    {
        _list = new List<BuffBase>();
    }

    public List<BuffBase> List
    {
        get {
            return _list;
        }
    }

    /// <summary>
    /// False as soon as any buff has the Invincible type; true for an empty list.
    /// </summary>
    public bool CanBeAttack()
    {
        foreach (BuffBase buff in _list)
        {
            if (buff.Type == BuffType.Invincible)
            {
                return false;
            }
        }
        return true;
    }

    public void AddBuff(BuffBase buff)
    {
        _list.Add(buff);
    }

    public void RemoveBuff(BuffBase buff)
    {
        _list.Remove(buff);
    }

    /// <summary>
    /// Returns the first buff whose data id matches, or null when none does.
    /// </summary>
    public BuffBase GetBuffById(int id)
    {
        foreach (BuffBase buff in _list)
        {
            if (id == buff.BuffData.id)
            {
                return buff;
            }
        }
        return null;
    }

    public void Update()
    {

    }
}
