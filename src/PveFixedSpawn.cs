/*
 * Spawn rule that places the whole group during Init, spreading the monsters evenly by angle
 * around the center at random distances.
 */
using UnityEngine;

public class PveFixedSpawn : MonsterDisBase
{
    public PveFixedSpawn()
    {
    }

    public override void Init(Pvemonsterdis disData, UnityEngine.Vector3 center)
    {
        base.Init(disData, center);
        DisposableSpawn();
    }

    void DisposableSpawn()
    {
        for (int i = 0; i < _disData.monsterNum; i++)
        {
            Spawn(RandomPoint(i));
        }
    }

    UnityEngine.Vector3 RandomPoint(int i)
    {
        // radius is divided by 100 to give the upper distance, and float Range picks a value
        // between 2 and that, e.g. radius 500 gives 2 to 5.
        float randRadius = UnityEngine.Random.Range(2, _disData.radius / 100f);
        // Angles are evenly spaced: with monsterNum 4, the monsters get 0, 90, 180 and 270
        // degrees.
        float randAngle = 360f / _disData.monsterNum * i;
        float spawnX = (UnityEngine.Mathf.Cos(randAngle * UnityEngine.Mathf.Deg2Rad) * randRadius);
        float spawnZ = (UnityEngine.Mathf.Sin(randAngle * UnityEngine.Mathf.Deg2Rad) * randRadius);

        return new UnityEngine.Vector3(_center.x + spawnX, _center.y, _center.z + spawnZ);
    }
}
