/*
 * Runs one use of a skill. Init gets the attacker and a target through PveAIManager, builds a
 * SkillRange for the skill's range type and spawns the skill's effect; the subclasses decide when
 * Trigger runs. Trigger asks the range which characters it covers around the target and records
 * whether it found any. HitTarget then sends damage for each of them: the main role gets a numeric
 * event, and every other character gets a BloodMsg broadcast that ProxySkill handles. AttackEnd
 * stops the effect, marks the behavior as over and calls the completion callback.
 */
using System.Collections.Generic; 
using UnityEngine;

public class AttackBehavior
{
    /// <summary>
    /// 第一种：直接作用于攻击者和目标-easybehavior 
    ///
    /// 第二种：按固定行走路线-fixedbehavior
    /// 
    /// </summary>
    protected bool _hasInit;

    protected Pveskilldata _skillData;

    protected GameObject _fx;

    protected PveAIBase _atkChar;
    protected PveAIBase _targetChar;

    protected Callback _callBack;
    protected SkillRange _skillRange;

    /// <summary>
    /// Only CheckHit sets this. It stays false when no skill range was built, and then HitTarget
    /// does nothing.
    /// </summary>
    protected bool _isHitTarget;

    protected bool _isOver; //是否已结束

    protected bool _isTrigger; //是否在特殊状态中（如愤怒）

    public AttackBehaviorType AttackBehaviorType;

    /// <summary>
    /// The characters covered by the range, worked out again on every Trigger. HitTarget treats
    /// each entry as a PveAIBase.
    /// </summary>
    protected List<Combat.Controller.BasicController> _targetList;

    /// <summary>
    /// Must run before any other member. When no target is found, it ends the behavior at once and
    /// calls the callback, then returns before any range or effect exists, so _skillRange and _fx
    /// stay null.
    /// </summary>
    public virtual void Init(int attackId, Pveskilldata skill, Callback overCallBack, bool isTrigger)
    {
        _isTrigger = isTrigger;
        _hasInit = true;
        _atkChar = PveAIManager.Instance.GetAIBase(attackId);
        _skillData = skill; 
        _callBack = overCallBack; 
        //武器类型（单体、群体、指定距离范围等等）用技能表表现，用于寻找技能作用范围内的目标
        //selectTarget决定技能目标类型（我方、敌人,最近的等等） 
        _targetChar = PveAIManager.Instance.SelectTarget(attackId, (SelectTargetType)_skillData.selectTargetType);
        if (_targetChar != null)
        {
            //武器类型（单体、群体、指定距离范围等等）和伤害类型（目标的前面或后面群体）
            _skillRange = SkillHelper.Instance.CreateSkillRange((SkillRangeType)_skillData.rangeType, _skillData.rangeDistance, 0, 0, _atkChar, _targetChar, _skillData.effectTargetType);
        }

        if (_targetChar == null)
        {
            AttackEnd();
            return;
        }
        FxInit();
    }

    protected virtual void FxInit()
    {
        Resourcedata fxData = XmlsManager.Inst.resourcedata.getDataById(_skillData.effect);
        if (fxData != null)
        {
            // The effect spawns one unit up and half a unit along world z from the attacker, with
            // no rotation.
            _fx = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, fxData.resName, _atkChar.transform.position + new Vector3(0, 1, 0.5f), Quaternion.identity);
            if (_fx != null && _targetChar != null)
            {
                _fx.GetComponent<FxBase>().Init(_atkChar.FightData.ownerID, _skillData.id, _targetChar.FightData.ownerID);
            }
        }
    }

    /// <summary>
    /// The base only stops the work before Init and after the end. Subclasses put their per-frame
    /// work after calling it.
    /// </summary>
    public virtual void Update()
    {
        if (!_hasInit || _isOver)
        {
            return;
        }
    }

    /// <summary>
    /// 达到触发条件
    /// </summary>
    public virtual void Trigger()
    {
        if (_skillRange != null)
        {
            // Targets are gathered around the selected target's transform, not the attacker's.
            _targetList = _skillRange.CalTargetChars(_targetChar.transform);
            CheckHit();
        }
        HitTarget();
    }

    /// <summary>
    /// 是否命中
    /// </summary>
    protected void CheckHit()
    {
        if (_targetList != null && _targetList.Count > 0)
        {
            _isHitTarget = true;
        }
        else
        {
            _isHitTarget = false;
        }
    }

    /// <summary>
    /// 命中目标
    /// </summary>
    public virtual void HitTarget()
    {
        if (_isHitTarget)
        {
            foreach (PveAIBase target in _targetList)
            {
                //calculate damage and buff 
                if (PveAIManager.Instance.IsMainRole(target.FightData.ownerID))
                {
                    // Damage to the main role is not applied here. The hp left after the damage is
                    // worked out, e.g. curHp 100 and damageValue 30 give 70, and sent in event
                    // 1504 with the attacker and target ids.
                    int hp = target.FightData.curHp - _skillData.damageValue;
                    Combat.CombatTool.first.notify.broadcast<object[]>(1504,new object[] {hp, 0, 0, 0, false, 0, _atkChar.FightData.ownerID, target.FightData.ownerID, 0});
                }
                else
                {
                    //使用广播防止，连续连续出手，如连续重击在大范围打敌人
                    var skillMsg = new SkillCalculateMsg(_atkChar.FightData.ownerID,
                                                         target.FightData.ownerID,
                                                         _skillData.damageValue,
                                                         _skillData.id,
                                                         _isTrigger);
                    // ProxySkill.ProcessSkillDamage receives this message, subtracts the damage,
                    // applies the buff and reports a death.
                    Broadcast.BroadcastMsg.Instance.Broadcast<SkillCalculateMsg>(SkillMsg.BloodMsg.ToString(), skillMsg);
                }
            }
        }

    }

    protected virtual void FxOver()
    {
        if (_fx != null && _fx.GetComponent<FxBase>() != null)
        {
            _fx.GetComponent<FxBase>().FxOver();
        }
    }

    /// <summary>
    /// 为啥要特地这么用callback，而不是再调用behavior的方法
    /// </summary>
    public virtual void AttackEnd()
    {
        // The effect starts to fade before _isOver is set and before the callback runs, even if
        // the callback starts another behavior.
        FxOver();
        _isOver = true;
        if (_callBack != null)
        {
            _callBack();
        }
    }

    /// <summary>
    /// 取得行为更新的值
    /// </summary>
    public virtual void SetRangeValue(object behaviorToRangeValue)
    {
        // Needs a range, and a range exists only if Init found a target.
        _skillRange.SetBehaviorValue(behaviorToRangeValue);
    }

    /// <summary>
    /// 第二个值影响砸下时的伤害如地裂震地
    /// </summary>
    public virtual void SetRangeValue2(object behaviorToRangeValue2)
    {
        _skillRange.SetBehaviorValue2(behaviorToRangeValue2);
    }
}
