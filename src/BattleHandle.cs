/*
 * Aims shots and applies hits. One cast goes from a camera through a randomly jittered point near
 * screen centre and returns the direction it used; another goes from a given start point along a
 * given direction. Both casts draw a debug line of the same length. Hit sends a float parameter
 * array to the struck object's ApplyDamage receiver, unless the object's layer or name excludes
 * it.
 */
using UnityEngine;

public static class BattleHandle
{
    public static bool GetFireDestination(Camera camera, float range, float distance, ref Vector3 direction, out RaycastHit hit,LayerMask layerMask)
    {
        // Passes the LayerMask's int bit value on to the int overload, which does the cast.
        return GetFireDestination(camera, range, distance, ref direction, out hit, layerMask.value);
    }


    public static bool GetFireDestination(Vector3 start, float distance, Vector3 direction, out RaycastHit hit, int  layerMask = 2097408)
    {
        Debug.DrawLine(start, start + direction * distance);
        return Physics.Linecast(start, start + direction * distance, out hit,layerMask);
    }

    public static bool GetFireDestination(Camera camera, float range, float distance, ref Vector3 direction, out RaycastHit hit,int layerMask = 2097408)
    {
        // Each axis is offset by a uniform random value in [-range, range] pixels. With range 0
        // the ray goes exactly through screen centre; on a 1920x1080 screen that is (960, 540).
        Vector3 screePos = new Vector3(Screen.width * .5f + UnityEngine.Random.Range(-range, range), Screen.height * .5f + UnityEngine.Random.Range(-range, range), 0);
        Ray ray = camera.ScreenPointToRay(screePos);
        // Written back through ref so the caller gets the jittered direction that was actually
        // cast.
        direction = ray.direction;
        Debug.DrawLine(camera.transform.position, camera.transform.position + direction * distance);
        return Physics.Raycast(ray, out hit, distance,layerMask);
    }

    public static bool CanDamage(RaycastHit hit)
    {
       return  true;
    }

    public static void Hit(Collider col, float[] param)
    {
        // Nothing is sent to a null collider, to objects on layers 8 or 10, or to objects whose
        // name contains "Spawn".
        if (col != null && col.gameObject.layer != 8 && col.gameObject.layer != 10 && !col.gameObject.name.Contains("Spawn"))
        {
          
		   // DontRequireReceiver lets objects without an ApplyDamage method ignore the message
		   // instead of logging an error.
		   col.gameObject.SendMessage("ApplyDamage",param, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void Hit(RaycastHit hit, float[] param)
    {
        // A RaycastHit that struck nothing has a null collider, which the collider overload skips.
        Hit(hit.collider, param);
    }
    /// <summary>
    /// 获取所有玩家的竞技场
    /// </summary>
    /// <returns></returns>
    public static GameObject GetNetworkRoom()
    {
        return GameObject.FindGameObjectWithTag("Network");
    }

}
