/*
 * Spawn rule that releases monsters in waves at the center. When condition is 1, each time the
 * refresh time passes it schedules the next refresh a random 8 to conditionParam*1.5 seconds later
 * and opens a wave. Update then spawns one monster every 0.6 seconds until monsterNum have
 * appeared.
 */
using UnityEngine;

public class PveTimeSpawn : MonsterDisBase
{
    private float _nextSpawnTime;
    private float _nextFreshTime;
    private int _spawnCount;
    private float _intetval = 0.6f;
    private bool _canSpawn;

    public PveTimeSpawn()
    {
    }

    public override void Init(Pvemonsterdis disData, UnityEngine.Vector3 center)
    {
        base.Init(disData, center);
        // Both times start at now, so the first Update opens a wave and the next frame spawns at
        // once.
        _nextSpawnTime = UnityEngine.Time.time;
        _nextFreshTime = UnityEngine.Time.time;
    }

    public override void Update()
    {
        base.Update();
        if (_canSpawn)
        {
            if (UnityEngine.Time.time >= _nextSpawnTime)
            {
                Spawn(_center);
                _nextSpawnTime = UnityEngine.Time.time + _intetval;
                _spawnCount++;
            }
            if (_spawnCount == _disData.monsterNum)
            {
                _canSpawn = false;
                _spawnCount = 0;
            }
        }
        if (_disData.condition == 1 && UnityEngine.Time.time >= _nextFreshTime)
        {
            _nextFreshTime = UnityEngine.Time.time + UnityEngine.Random.Range(8, _disData.conditionParam*1.5f);
            _canSpawn = true;
        }
    }
}
