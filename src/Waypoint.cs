/*
 * Returns a randomized spot near a stored position. GetOrigin shifts X and Z by up to offCenter
 * each way and takes the height from this object's transform.
 */
using UnityEngine;
using System;

public class Waypoint : MonoBehaviour
{
    public int groupId;

    public Vector3 position;

    [SerializeField]
    private float offCenter = 2;

    public Vector3 GetOrigin()
    {
        return new Vector3(position.x + UnityEngine.Random.Range(-offCenter, offCenter),
            transform.position.y,
            position.z + UnityEngine.Random.Range(-offCenter, offCenter));
    }

    public override string ToString()
    {
        return string.Format("[TacticPoint: pos={0}]", position);
    }
}
