/// <summary>
/// Base passive trigger. Init finds the target AI by id, stores the condition values and builds the
/// trigger skill, which registers itself with the AI. Subclasses decide in CheckCondition when to
/// call Trigger, which fires that skill.
/// </summary>
public class TriggerBase
{
    protected PveAIBase trigTarget;
    protected TriggerType trigCondition;
    protected int trigId;
    protected int trigConditionParam;

    protected TriggerSkill trigSkill;

    public TriggerBase()
    { }

    public void Init(int targetId, int triggerId, int triggerType, int param)
    {
        trigTarget = PveAIManager.Instance.GetAIBase(targetId, FightTeam.None);

        trigCondition = (TriggerType)triggerType;
        trigId = triggerId;
        trigConditionParam = param;

        trigSkill = new TriggerSkill(trigTarget, trigId);
    }

    public virtual bool CheckCondition()
    {
        return false;
    }

    public virtual void Trigger()
    {
        trigSkill.Trigger();
    }
}
