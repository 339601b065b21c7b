/*
 * Shared base for monster spawn rules. Init stores the distribution data and the center, and
 * copies the monster ids into a list. Subclasses call Spawn to create one monster at a point.
 * Spawn picks a random id from that list, looks up its monster data and hands it to the AI manager
 * under a newly incremented mission-wide monster id.
 */
using System.Collections.Generic;

public class MonsterDisBase
{
    protected bool xi;
    protected Pvemonsterdis _disData;
    protected List<int> _monsterIds;

    protected UnityEngine.Vector3 _center;

    public MonsterDisBase()
    {
    }

    public virtual void Update()
    {
    }
    public virtual void Init(Pvemonsterdis disData, UnityEngine.Vector3 center)
    {
        _disData = disData;
        _center = center;
        // A fresh list is built on each Init from the current data's ids; a null id array leaves
        // it empty.
        _monsterIds = new List<int>();
        int[] ids = _disData.monsterid;
        if (ids != null)
        {
            for (int i = 0, iMax = ids.Length; i < iMax; i++)
            {
                _monsterIds.Add(ids[i]);
            }
        }
    }

    protected void Spawn(UnityEngine.Vector3 point)
    {
        // The counter is bumped before the lookup, so a lookup that finds no data still consumes
        // an id.
        PveMissionManager.Instance.MonsterId++;
        // Integer Range excludes the upper bound, so with three ids idx is 0, 1 or 2.
        int idx = UnityEngine.Random.Range(0, _monsterIds.Count);
        int monsterId = _monsterIds[idx];
        Pvemonster monsterData = XmlsManager.Inst.pvemonster.getDataById(monsterId);

        // Monsters join TeamB unless their mstype is 4, which puts them on TeamA; missing data
        // spawns nothing.
        FightTeam team = FightTeam.TeamB;
        if (monsterData == null)
        {
            return;
        }
        else if (monsterData.mstype == 4)
        {
            team = FightTeam.TeamA;
        }
        PveAIManager.Instance.CreateAIBase(PveMissionManager.Instance.MonsterId, monsterData, team, point);
    }
}
