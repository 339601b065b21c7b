/*
 * Adds nothing to BuffBase. BuffList.CanBeAttack blocks attacks by checking for the Invincible
 * type in the buff data.
 */
using UnityEngine;

public class BuffInvincible : BuffBase
{

    public override void Init(int buffId, int targetId, int skillId)
    {
        base.Init(buffId, targetId, skillId);
    }

    

    public override void Update()
    {
        base.Update();

    }
}
