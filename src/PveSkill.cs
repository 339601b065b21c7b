/// <summary>
/// Active skill of one AI. The constructor loads the skill data by id and registers the skill with
/// the AI's fight controller. UseSkill turns the AI toward its patrol enemy on the horizontal
/// plane, broadcasts the skill animation, plays its sound and starts the cooldown from cd given in
/// milliseconds. IsInCd treats a type 1 skill that was never used as ready, and otherwise treats a
/// skill as ready once the current time passes the stored next time. CalculateAttack creates the
/// attack behavior, Update ticks it, and the finish callback clears it.
/// </summary>
public class PveSkill
{
    private Pveskilldata _skillData;
    private PveAIBase _aiBase;
    private float _useTime;
    private float _nextTime;

    private AttackBehavior _atkBeha;
    private BuffBase _buffBase;

    public PveSkill(PveAIBase ai, int skillId)
    {
        _aiBase = ai;
        _skillData = XmlsManager.Inst.pveskilldata.getDataById(skillId);
        _useTime = 0;
        _aiBase.FightCtrl.AddSkill(this);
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

    public void UseSkill()
    {
        _aiBase.transform.LookAt(new UnityEngine.Vector3(_aiBase.PatrolBeha.Enemy.GetCurPosition.x, _aiBase.GetCurPosition.y, _aiBase.PatrolBeha.Enemy.GetCurPosition.z));

        _aiBase.notify.broadcast<string, float, bool>((int)ENotifyIndex.OnSkill, _skillData.AnimaName, 1.0f, true);
        PveAudioPlayer.Instance.PlayBySource(_aiBase.Source, _skillData.sound);
        _nextTime = UnityEngine.Time.time + _skillData.cd / 1000f;
    }

    public bool IsInCd()
    {
        if (_skillData.type == 1 && _nextTime == 0)
        {
            return false;
        }
        else if (UnityEngine.Time.time > _nextTime)
        {
            return false;
        }

        return true;
    }

    public void CalculateAttack()
    {
        _atkBeha = BehaviorHelper.CreateAttackBehavior(_aiBase.FightData.ownerID, _skillData, new Callback(SkillFinish), true);
    }

    private void SkillFinish()
    {
        _atkBeha = null;
    }
}
