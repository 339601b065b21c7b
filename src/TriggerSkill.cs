/*
 * One-shot passive skill of an AI. Construction loads its data and registers it with the AI's
 * fight controller, and Trigger starts an attack behavior that Update ticks. When the behavior
 * finishes, the skill unregisters itself and drops the behavior.
 */
using Combat.Data;
using Combat.Enum;
using Combat.Controller;

public class TriggerSkill
{
    private Pveskilldata _skillData;
    private PveAIBase _aiBase;

    AttackBehavior _atkBeha;
    BuffBase _buffBase;

    public TriggerSkill(PveAIBase ai, int skillId)
    {
        _aiBase = ai;
        _skillData = XmlsManager.Inst.pveskilldata.getDataById(skillId);
        _aiBase.FightCtrl.AddTriggerSkill(this);
    }

    public Pveskilldata SkillData
    {
        get 
        {
            return _skillData;
        }
    }
    public void Update()
    {
        if (_atkBeha != null)
        {
            _atkBeha.Update();
        }
    }

    public void Trigger()
    {
        _atkBeha = BehaviorHelper.CreateAttackBehavior(_aiBase.FightData.ownerID, _skillData, new Callback(TriggerOver), false);
    }

    private void TriggerOver()
    {
        _aiBase.FightCtrl.RemoveTriggerSkill(this);
        _atkBeha = null;
    }
}
