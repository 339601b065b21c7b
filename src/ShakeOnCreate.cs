/*
 * Shake briefly jolts the local player's camera rig when this object is within radius of a living
 * local player; a radius of zero or less turns it off.
 */
using Combat;
using UnityEngine;

/// <summary>
/// 不能用update
/// </summary>
public class ShakeOnCreate : MonoBehaviour
{
    public float radius = 0;

    public void Shake()
    {
        if (radius > 0 && CombatTool.firstFightCtrl != null && CombatTool.firstFightCtrl.look != null && !CombatTool.firstFightCtrl.player.isDead)
        {
            float range = (CombatTool.firstFightCtrl.position - transform.position).magnitude;

            if (range <= radius)
            {
                iTween.ShakePosition(CombatTool.firstFightCtrl.look.root.gameObject, iTween.Hash("amount", new Vector3(0.3f, 0.3f, 0.3f), "islocal", true, "time", 0.5f));
            }
        }
    }
}
