/*
 * Singleton factory that turns a monster distribution record into a spawn rule, chosen by its
 * condition value, and initializes that rule at the given position.
 */
using UnityEngine;

public class SpawnRuleFactory
{
    private static SpawnRuleFactory _instance;

    public SpawnRuleFactory()
    { }

    public static SpawnRuleFactory Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SpawnRuleFactory();
            }
            return _instance;
        }
    }

    public MonsterDisBase CreateRule(Pvemonsterdis  disData, UnityEngine.Vector3 pos)
    {
        MonsterDisBase mdRule = null;
        // Unknown conditions return null. Init runs here, so a fixed rule has already spawned its
        // whole group when this returns.
        switch ((PveSpawnType)disData.condition)
        {
            case PveSpawnType.TimeSpawn:
                mdRule = new PveTimeSpawn();
                break;

            case PveSpawnType.FixedSpawn:
                mdRule = new PveFixedSpawn();
                break;
        }
        if (mdRule != null)
        {
            mdRule.Init(disData, pos);
        }

        return mdRule;
    }
}
