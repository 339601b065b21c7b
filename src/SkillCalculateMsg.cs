/*
 * Data carried by BloodMsg broadcasts: attacker id, target id, damage, skill id and trigger flag.
 * The constructor does not set AtkIsRole, so it stays false unless assigned later.
 */
using UnityEngine;
using Broadcast;


public class SkillCalculateMsg
{
    public int AtkId;
    public int TargetId;
    public int DamageValue;
    public bool AtkIsRole;
    public int SkillId;
    public bool IsTrigger;

    public SkillCalculateMsg(int atkId, int targetId, int damageValue, int skillId, bool isTrigger)
    {
        this.AtkId = atkId;
        this.TargetId = targetId;
        this.DamageValue = damageValue;
        this.SkillId = skillId;
        this.IsTrigger = isTrigger;

    }
}
