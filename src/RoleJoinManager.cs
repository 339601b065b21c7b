/*
 * Attaches a weapon to weaponJoin, or to this object's parent when weaponJoin is unset, then
 * passes zero position and Euler angles (90,0,0) to ExpandTools.Reset.
 */
using UnityEngine;

/// <summary>
/// 这个脚本是用于 角色选中武器后挂点赋值。
/// </summary>
public class RoleJoinManager : MonoBehaviour 
{
    public Transform weaponJoin;

    public void AddWeapon(GameObject weapon)
    {
        weapon.transform.parent = (weaponJoin == null) ? transform.parent : weaponJoin;

        ExpandTools.Reset(weapon.transform,Vector3.zero,new Vector3(90,0,0));
    }
}
