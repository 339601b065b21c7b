/*
 * Mission condition that succeeds when every hostage alive at Init stands within 3 units of _pos.
 * _pos is the world origin, and it is marked by a pooled effect. NpcRunningState reads Pos to send
 * hostages there.
 */
using UnityEngine;
using System.Collections.Generic;

public class NpcReachPosCon : MissionConBase
{
    Vector3 _pos;

    public Vector3 Pos
    {
        get { return _pos; }
    }
    float _dis;
    List<PveAIBase> _npcList;
    int _reachCount;
    float _checkDis = 3;

    public override void Init(Pvemissioncomp missionData)
    {
        base.Init(missionData);
        _pos = Vector3.zero;
        FxInit();
        // The hostage list is captured once here. The number of hostages alive at this moment
        // becomes the total that CheckCondition must reach.
        GetAliveNpc();

    }
    protected override void CheckCondition()
    {
        base.CheckCondition();
        // The count is rebuilt from zero on each check. For example, with 3 hostages listed and 2
        // within 3 units, the count is 2, which is not 3, so nothing completes.
        _reachCount = 0;
        foreach (PveAIBase npc in _npcList)
        {
            if (npc != null && !npc.IsDie())
            {
                _dis = Vector3.Distance(_pos, npc.transform.position);
                if (_dis <= _checkDis)
                {
                    _reachCount++;
                }
            }
        }

        // With an empty list both sides are 0, so the mission completes on the first check.
        if (_reachCount == _npcList.Count)
        {
            MissionComplete();
        }

    }

    private void GetAliveNpc()
    {
        List<PveAIBase> list= PveAIManager.Instance.TypeDic[(int)MonsterType.Hostage];
        _npcList = new List<PveAIBase>();
        foreach (PveAIBase npc in list)
        {
            if (npc != null && !npc.IsDie()) {
                _npcList.Add(npc);
            }
        }
    }

    private void FxInit()
    {
        var smoke = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "daodaguangquan", _pos, Quaternion.identity);


    }


}
