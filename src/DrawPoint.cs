/*
 * Draws a unit gizmo cube, raised half a unit, at this object's position.
 */
using UnityEngine;

//绘制地图上的坐标
public class DrawPoint : MonoBehaviour {
    void OnDrawGizmos()
    {
        Gizmos.DrawCube(transform.position + new Vector3(0, 0.5F, 0), Vector3.one);
    }
}
