/*
 * Creates a passive-skill trigger for a monster AI. Main roles get none, and a trigger is built
 * only when the monster's use condition equals the requested type.
 */
using Combat.Controller;

public class SkillTriggerFactroy
{
    public static TriggerBase CreateTriggerSkill(PveAIBase ai, TriggerType trigType)
    {
        if (PveAIManager.Instance.IsMainRole(ai.FightData.ownerID))
        {
            return null;
        }
        if (ai.MonsterData.useCondition == (int)trigType)
        {
            TriggerBase triggerBase = null;
            // Begin maps to a trigger that fires on its first check, and Dead to one that waits
            // for death; other types yield null.
            switch (trigType)
            {
                case TriggerType.Begin:
                    triggerBase = new StartTrigger();
                    break;

                case TriggerType.Dead:
                    triggerBase = new DeadTrigger();
                    break;
            }
            if (triggerBase != null)
            {
                // Init receives the monster's passive skill id and condition values, and binds the
                // trigger to this AI by owner id.
                triggerBase.Init(ai.FightData.ownerID, ai.MonsterData.passiveSkill, ai.MonsterData.useCondition, ai.MonsterData.useConditionParam);
                return triggerBase;
            }
        }
        return null;
    }
}
