/*
 * Runs skills for a third-person UavController. Init subscribes syncSkill to the controller's
 * ANIMA_SYNC_USE_SKILL notifications, picks the raycast enemy layer by team, and registers the
 * UAV's active skills; Clear removes that subscription, so the two calls pair up. An incoming
 * event for this UAV either starts an active skill, which becomes the current one, or creates and
 * registers a passive one. OnUpdate ticks the current skill and every stored passive. AnimaEvent
 * applies the current skill's attack to the stored target, and PassiveEvent applies the attack of
 * a given passive skill.
 */
using UnityEngine;
using Combat.Data;
using Combat.UAV;
using System.Collections.Generic;
using Combat.Enum;
using Combat.Controller;

public class UavThirdFightComponent 
{
    protected UavController _uav;
    protected BasicController _enemy;
    protected float _lastHitedSoundTime = 0;

    public float _firetime = 3;                              //连续重射击间隔
    protected float _checkFireTime;                              //射击时间检测
    protected RaycastHit _hit;
    public bool StartFire;
    protected bool _reloading;                            //正在装弹(计时)
    public int EnemyLayer;

    /// <summary>
    /// Holds only skills whose data type is 3; AddSkill fills it.
    /// </summary>
    protected List<UavSkill> SkillList;                 //非被动
    /// <summary>
    /// Holds only skills whose data type is 2; OnUpdate ticks them.
    /// </summary>
    protected List<UavSkill> PassiveActionList;         //被动

    protected UavSkill _curSkill;

    /// <summary>
    /// Target given with the last UseSkill and read by AnimaEvent; it is separate from the locked
    /// Enemy.
    /// </summary>
    private BasicController _skillTarget;

    public BasicController Enemy
    {
        get
        {
            return _enemy;
        }
    }

    public bool Reloading
    {
        get
        {
            return _reloading;
        }

        set
        {
            _reloading = value;
        }
    }


    public UavSkill CurSkill 
    {
        get
        {
            return _curSkill;
        }
    }

    public virtual void Init(UavController uav)
    {
        _uav = uav;
        // Clear removes this with the same handler.
        _uav.notify.add<object[]>((ushort)SkillEvents.ANIMA_SYNC_USE_SKILL, syncSkill);

        // TeamA gets layer 18, and any other team gets 17.
        if (_uav.FightData.team==FightTeam.TeamA)
        {
            EnemyLayer = 18;//射线检测所需
        }
        else
        {
            EnemyLayer = 17;//射线检测所需
        }


        if (_uav.FightData.AISkills != null)
        {
            for (int i = 0; i < _uav.FightData.AISkills.Count;i++ )
            {
                // AddSkill keeps only type 3, so entries of other types are discarded.
                AddSkill(new UavSkill(_uav,_uav.FightData.AISkills[i]));

            }
        }

        // Replaces any list made earlier. OnUpdate iterates this list, so Init must run before it.
        PassiveActionList = new List<UavSkill>();
    }

    public virtual void OnUpdate()
    {
        if (_curSkill != null)
        {
            _curSkill.Update();
        }

        for (int i = 0; i < PassiveActionList.Count; i++)
        {
            PassiveActionList[i].Update();
        }
    }




    public virtual void Fire()
    {
    }

    /// <summary>
    /// 当使用技能事件
    /// </summary>
    private void syncSkill(object[] data)
    {
        // Payload layout: [0] skill id, [1] UAV id, [2] target id, [3] SkillType. Events for other
        // UAVs are ignored, and so are events whose target cannot be found.
        int uavId = (int)data[1];
        if (UavManager.Instance.Get(uavId) == _uav)
        {

            int skillId = (int)data[0];
            int targetId = (int)data[2];
            SkillType type = (SkillType)data[3];
            BasicController enemy = BasicController.Get(targetId);
            if (enemy != null)
            {
                if (type == SkillType.Passive)
                {
                    UsePasSkill(skillId, enemy);
                }
                else
                {
                    UseSkill(skillId, enemy);
                }
            }
        }
    }


    /// <summary>
    /// 动画事件。攻击技能
    /// </summary>
    public virtual void AnimaEvent()
    {
        // Does nothing until UseSkill has stored a skill and a non-null target.
        if (_curSkill != null && _skillTarget != null)
        {
            _curSkill.CalculateAttack(CtrlMode.Third, _uav, _skillTarget);
        }
    }

    /// <summary>
    /// 被动技能触发
    /// </summary>
    public virtual void PassiveEvent(UavSkill skill,BasicController target)
    {
        if (skill!=null)
        {
            skill.CalculatePasAttack(CtrlMode.Third, _uav, target);
        }
    }

    /// <summary>
    /// 执行技能
    /// </summary>
    public virtual void UseSkill(int skillId, BasicController target = null)
    {
        // Each call makes a new instance instead of taking one from SkillList, and that instance
        // replaces the current skill.
        _curSkill = new UavSkill(_uav, skillId);
        _curSkill.UseSkill();

        _skillTarget = target;
    }

    public virtual void UsePasSkill(int skillId, BasicController target)
    {
        // Registered before use. AddPasSkill keeps it only if its type is 2, so a skill of another
        // type still fires once but is not ticked.
        UavSkill usePasSkill = new UavSkill(_uav, skillId);
        AddPasSkill(usePasSkill);
        usePasSkill.UsePasSkill(target);
    }


    /// <summary>
    /// 添加非被动技能
    /// </summary>
    public void AddSkill(UavSkill skill)
    {
        // The list is created even when the skill is then rejected.
        if (SkillList == null)
        {
            SkillList = new List<UavSkill>();
        }

        if (skill.SkillData.type == 3)              //1：射击	2：被动	3：主动	4：救护
        {
            SkillList.Add(skill);
        }
    }

    /// <summary>
    /// Returns the first match by id, or null when none matches or AddSkill has never run.
    /// </summary>
    public UavSkill GetSkill(int skillId)
    {

        if (SkillList!=null)
        {
            for (int i = 0; i < SkillList.Count; i++)
            {
                if (SkillList[i].SkillData.id == skillId)
                {
                    return SkillList[i];
                }
            }
        }

        return null;

    }

    /// <summary>
    /// 添加被动技能
    /// </summary>
    public void AddPasSkill(UavSkill skill)
    {
        if (PassiveActionList == null)
        {
            PassiveActionList = new List<UavSkill>();
        }

        if (skill.SkillData.type == 2)              //1：射击	2：被动	3：主动	4：救护
        {
            PassiveActionList.Add(skill);
        }
    }

    public UavSkill GetPasSkill(int skillId)
    {
        if (PassiveActionList!=null)
        {
            for (int i = 0; i < PassiveActionList.Count;i++ )
            {
                if (PassiveActionList[i].SkillData.id == skillId)
                {
                    return PassiveActionList[i];
                }
            }

        }

        return null;
    }


    /// <summary>
    /// Needs PassiveActionList to be set, which Init does.
    /// </summary>
    public void RemovePasSkill(UavSkill skill)
    {
        if (PassiveActionList.Contains(skill))
        {
            PassiveActionList.Remove(skill);
        }
    }


    /// <summary>
    /// 锁定目标
    /// </summary>
    /// <param name="enemy"></param>
    public void LockEnemy(BasicController enemy)
    {
        _enemy = enemy;
    }

    /// <summary>
    /// After this, OnUpdate stops ticking an active skill and AnimaEvent does nothing.
    /// </summary>
    public void SetNullSkill()
    {
        _curSkill = null;
    }


    public virtual void Clear()
    {
        _uav.notify.release<object[]>((ushort)SkillEvents.ANIMA_SYNC_USE_SKILL, syncSkill);
    }

}
