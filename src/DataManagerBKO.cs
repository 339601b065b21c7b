/*
 * Holds counts, out points and doors, and looks up an out point or door by id with a linear scan.
 */
using UnityEngine;

public class DataManagerBKO
{
    public const int TimeChangeSide = 10;
    public const float DistanceInfoMinDis = 20f;

    internal int curCount;
    internal int maxCount;
    internal int targetCount;

    public BKOOutPoint[] outPoints;
    public BKODoor[] doors;

    //返回归属地id
    public BKOOutPoint GetOutPointByID(int id)
    {
        // Returns the first out point whose pointID matches, or null when the array is null or
        // nothing matches.
        BKOOutPoint temp = null;
        if (outPoints != null)
        {
            for (int i = 0; i < outPoints.Length; i++)
            {
                if (outPoints[i].pointID == id)
                {
                    temp = outPoints[i];
                    break;
                }
            }
        }

        return temp;
    }

    public BKODoor GetDoorByID(int id)
    {
        BKODoor temp = null;
        if (doors != null)
        {
            // With no break the whole array is scanned, so the last door whose GetCtl().id matches
            // is returned.
            for (int i = 0; i < doors.Length; i++)
            {
                if (doors[i].GetCtl().id == id)
                {
                    temp = doors[i];
                }
            }
        }

        return temp;
    }
}
