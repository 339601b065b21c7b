/*
 * Each physics step, sets isEnter while the local player is within 1.7 units of this item and
 * clears it beyond that.
 */
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Drop;
using Combat.Drop.Wpon;
using Fighting;
using UnityEngine;

public class SuperWeaponItem : MonoBehaviour
{
    public FightRunData mFightRunData;
    public DropWpon.Drop mDrop;
    
    bool isEnter = false;
    private void FixedUpdate()
    {
        FightPlayerData data = FightPlayerDataManager.Inst.GetSelf();
        if (data != null)
        {
            float dist = (data.position - this.transform.position).magnitude;
            // A distance of exactly 1.7 leaves isEnter unchanged.
            if (!isEnter && dist < 1.7f)
            {
                isEnter = true;
            }
            else if (dist > 1.7f)
            {
                isEnter = false;
            }
        }
    }
}
