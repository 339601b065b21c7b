/*
 * Parents weapon objects to a right or left joint transform, and moves every collider object under
 * this transform onto its team's physics layer.
 */
using UnityEngine;


public class FightJointManager : MonoBehaviour {
    public Transform weaponJoin;
    public Transform weaponJoin_left;

    public Transform zombieHandLeft;

    private Collider[] cols = null;

    public void AddWeapon(GameObject weapon)
    {
        // Falls back to this object's parent when no joint is set; the explicit local values
        // afterwards put the weapon exactly at the joint's origin with unit scale.
        weapon.transform.parent = weaponJoin == null ? transform.parent : weaponJoin;
        weapon.transform.Reset();
        weapon.transform.localPosition = Vector3.zero;
        weapon.transform.localRotation = Quaternion.identity;
        weapon.transform.localScale = new Vector3(1, 1, 1);

    }

    public void AddWeapon_L(GameObject weapon)
    {
        weapon.transform.parent = weaponJoin_left == null ? transform.parent : weaponJoin_left;
        weapon.transform.Reset();
        weapon.transform.localPosition = Vector3.zero;
        weapon.transform.localRotation = Quaternion.identity;
        weapon.transform.localScale = new Vector3(1, 1, 1);

    }

    public void SetTeam(FightTeam team)
    {
        // Colliders are gathered once, inactive children included, and cached; colliders added
        // later are not relabelled by later calls.
        if (cols == null)
        { cols = transform.GetComponentsInChildren<Collider>(true); }
        for (int i = 0; i < cols.Length; i++)
        {
            // A collider on this object itself keeps its layer; only child objects are moved.
            if (cols[i].transform != transform)
            {
                if (team == FightTeam.TeamA)
                    cols[i].gameObject.layer = FightLayer.LAYER_TEAM_A;
                else if (team == FightTeam.TeamB)
                    cols[i].gameObject.layer = FightLayer.LAYER_TEAM_B;
                else
                    cols[i].gameObject.layer = FightLayer.LAYER_TEAM_NONE;
            }
        }
    }
}
