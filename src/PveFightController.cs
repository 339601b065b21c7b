/*
 * Runs a PVE monster's combat each frame. It updates every skill and trigger skill. While the
 * monster is alive and no skill is still playing, it picks the first ready skill and uses it if
 * the enemy is in range, or walks toward the enemy otherwise. _curSkill is shared with AnimaEvent,
 * which the animation event calls to apply the attack of the skill in use.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Controller;
using Combat.Game;

public class PveFightController
{
    private PveAIBase _aiBase;

    /// <summary>
    /// Keyed by skill data id; skills without data never enter it.
    /// </summary>
    private Dictionary<int, PveSkill> _skillList;
    private List<TriggerSkill> _triggerList;

    private PveSkill _curSkill;

    private PveSkill _skill1;
    private PveSkill _skill2;
    private PveSkill _skill3;

    private PveSkill _passiveSkill;
    
    private bool _hasInit = false;

    /// <summary>
    /// Time until which the current skill is still playing; no new skill is picked before it.
    /// </summary>
    private float _startWaitTime = 0;
    private float _nextSkillTime = 0;

    public PveFightController(PveAIBase baseAI)
    {
        _aiBase = baseAI;
        _skillList = new Dictionary<int, PveSkill>();
        _triggerList = new List<TriggerSkill>();
        
    }

    public PveAIBase AiBase
    {
        get {
            return _aiBase; 
        }
    }

    public Dictionary<int, PveSkill> SkillList
    {
        get {
            return _skillList;
        }
    }

    public List<TriggerSkill> TriggerList
    {
        get {
            return _triggerList;
        }
    }

    public void Init()
    {
        // Each PveSkill adds itself to SkillList in its constructor, so Update checks them.
        _skill1 = new PveSkill(_aiBase, _aiBase.MonsterData.skill1);
        _skill2 = new PveSkill(_aiBase, _aiBase.MonsterData.skill2);
        _skill3 = new PveSkill(_aiBase, _aiBase.MonsterData.skill3);
        _passiveSkill = new PveSkill(_aiBase, _aiBase.MonsterData.passiveSkill);
    }

    public void Update()
    {   
        foreach (PveSkill skill in _skillList.Values)
        {
            skill.Update();
        }

        foreach (TriggerSkill trigSkill in _triggerList)
        {
            trigSkill.Update();
        }

        //没有死亡才进行计算
        if (!AiBase.IsDie())
        {
            // Clears _curSkill once the wait is over, so each check starts with no skill chosen.
            if (!CanUseNextSkill()) return;
            CheckSkillDistance();
        }
    }

    private void CheckSkillDistance()
    {
        if (_aiBase.PatrolBeha.Enemy == null || _aiBase.PatrolBeha.Enemy.IsDie())
            return;
        foreach (PveSkill skill in _skillList.Values)
        {
            

            if (skill.SkillData == null)
                continue;
            // Only the first ready skill in dictionary order is considered. Later skills are
            // passed over because _curSkill is already set.
            if (!skill.IsInCd() && _curSkill == null)
                _curSkill = skill;
            else
                continue;

            if (Vector3.Distance(_aiBase.GetCurPosition, _aiBase.PatrolBeha.Enemy.GetCurPosition)
                < skill.SkillData.useSkillRange)
            {
                skill.UseSkill();
                // skilllast is in milliseconds: 1500 blocks the next pick for 1.5 s, and during
                // that time AnimaEvent still reaches this skill.
                _startWaitTime = Time.time + (_curSkill.SkillData.skilllast / 1000f);
                return;
            }
            else
            {
                if (_curSkill != null)
                {
                    // Out of range, the monster moves toward the enemy until it is within the
                    // skill's range, then broadcasts OnIdle. Because the wait time is unchanged,
                    // the next frame repeats the check.
                    _aiBase.PatrolBeha.GotoDestinationUpdate(_aiBase.PatrolBeha.Enemy, 
                        skill.SkillData.useSkillRange, delegate()
                        {
                            _aiBase.notify.broadcast((int)ENotifyIndex.OnIdle);
                        } );
                }
            }

        }
    }

    private bool CanUseNextSkill()
    {
        if (Time.time >= _startWaitTime)
        {
            _curSkill = null;
            return true;
        }
        return false;
    }



    /// <summary>
    /// Needs a current skill; an animation event after the wait has ended finds none and is ignored.
    /// </summary>
    public void AnimaEvent()
    {
        if (_curSkill != null)
            _curSkill.CalculateAttack();
    }

    public virtual void Reset()
    {
    }

    public void AddSkill(PveSkill skill)
    {
        if (skill.SkillData != null)
        {
            // Dictionary.Add throws if a second skill has the same id.
            _skillList.Add(skill.SkillData.id, skill);
        }
    }
    public void AddTriggerSkill(TriggerSkill trigSkill)
    {
        // Trigger skills without data are not kept, so Update never reaches them.
        if (trigSkill.SkillData  != null)
        {
            _triggerList.Add(trigSkill);
        }
    }

    public void RemoveTriggerSkill(TriggerSkill trigSKill)
    {
        if (trigSKill != null && trigSKill.SkillData != null)
        {
            _triggerList.Remove(trigSKill);
        }
    }
}
