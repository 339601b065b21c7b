/*
 * Per-frame driver for buffs: OnUpdate updates only ChangeScaler and Ghost buffs, then removes
 * those whose IsOver is true; _list stays null until Init runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class UavBuffManager : UavBuffManagerBase
{
    List<int> _removeList = new List<int>();

    public UavBuffManager() : base() { }

    public override void OnUpdate()
    {
        if (_list == null)
        {
            return;
        }
        base.OnUpdate();
        foreach (UavBuffBase buff in _list.Values)
        {
            if (buff.BuffData.type == (int)BuffType.ChangeScaler ||
                buff.BuffData.type == (int)BuffType.Ghost)
            {
                buff.UpdateBehaviour();
                if (buff.IsOver)
                {
                    _removeList.Add(buff.ServerId);
                }
            }
        }
        // Removal waits until the loop has ended, because the dictionary cannot change while it is
        // being enumerated.
        if (_removeList.Count > 0)
        {
            for (int i = 0; i < _removeList.Count; i++)
            {
                RemoveBuff(_removeList[i]);
            }
            _removeList.Clear();
        }
    }
}
