/*
 * Once Init has run, listens for BloodMsg damage messages and TargetDead messages, and applies
 * them to characters found through PveAIManager. ProcessSkillDamage subtracts the damage, alerts
 * the target, plays hit feedback, applies the skill's buff and broadcasts TargetDead when the
 * target is dead. TargetDead then updates the death and kill counts, kills targets other than the
 * main role and lets the attacker move on.
 */
using UnityEngine;
using Broadcast;

/// <summary>
/// 计算技能伤害和状态
/// </summary>
public class ProxySkill
{
    private static ProxySkill _instance;

    private bool _hasInit;

    public ProxySkill()
    { 
    }

    public static ProxySkill Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ProxySkill();
            }
            return _instance;
        }
    }

    public void Init()
    {
        // _hasInit stops the listeners from being added twice when Init is called again.
        if (!_hasInit)
        {
            BroadcastMsg.Instance.AddListener<SkillCalculateMsg>(SkillMsg.BloodMsg.ToString(), ProcessSkillDamage);
            BroadcastMsg.Instance.AddListener<int, int, bool>(SkillMsg.TargetDead.ToString(), TargetDead);
        }
        _hasInit = true;
    }

    private void ProcessSkillDamage(SkillCalculateMsg skillMsg)
    {
        //如果变成无法死亡状态不能被伤害 
        if (!FightTools.CanBeAttack(skillMsg.TargetId))
        {
            return;
        }

        PveAIBase roleChar = PveAIManager.Instance.GetAIBase(skillMsg.AtkId);
        PveAIBase targetChar = PveAIManager.Instance.GetAIBase(skillMsg.TargetId);
        // No clamp is applied here. IsDie decides further down whether the target died.
        targetChar.FightData.curHp -= skillMsg.DamageValue; 

        // Only a target with no current enemy reacts, and not to damage it dealt itself. It warns
        // others about the attacker or, when GetMostPriority returns true, about whatever Enemy
        // the target now holds.
        if (targetChar.PatrolBeha.Enemy == null  && roleChar != targetChar)
        { 
            bool _isSetPriority = targetChar.PatrolBeha.GetMostPriority();
            if (!_isSetPriority)
            { 
                targetChar.PatrolBeha.WarningOtherPeople(roleChar);
            }
            else//别的怪在打目标，（想吃经验）
            { 
                //攻击该怪物的敌人
                targetChar.PatrolBeha.WarningOtherPeople(targetChar.PatrolBeha.Enemy);
            }
        }

        //如果是自己对自己的伤害--不播受击动作
        if (skillMsg.AtkId != skillMsg.TargetId)
        {
            if (!targetChar.IsDie())
            {
                targetChar.PlaySound(targetChar.HitClip);
            }
            // BeAttack also runs on a dead target; only the hit sound is skipped.
            targetChar.BeAttack();
           
        }

        Pveskilldata skillData = XmlsManager.Inst.pveskilldata.getDataById(skillMsg.SkillId);
        //计算增益
        CalculateBuff(targetChar, skillData);

        if (targetChar.IsDie())
        {
            // The attacker's trigger flag travels with the death message, so TargetDead can fire
            // the target's Dead trigger.
            BroadcastMsg.Instance.Broadcast<int, int, bool>(SkillMsg.TargetDead.ToString(), skillMsg.AtkId, skillMsg.TargetId, skillMsg.IsTrigger);
        }
    }

    private void CalculateBuff(PveAIBase target, Pveskilldata sData)
    {
        if (sData != null)
        {
            BuffBase buff = BuffFactory.CreateBuff(sData.buffType, target.FightData.ownerID, sData.id);
        }
    }

    private void TargetDead(int atkId, int targetId, bool isTrigger)
    {
        bool isMain = PveAIManager.Instance.IsMainRole(targetId);
        PveAIBase atkAI = PveAIManager.Instance.GetAIBase(atkId);
        PveAIBase targetAI = PveAIManager.Instance.GetAIBase(targetId);
        // RoleDie makes the main role's death count only once, even if several killing blows
        // arrive.
        if (isMain && !PveAIManager.Instance.RoleDie)
        {
            PveAIManager.Instance.RoleDie = true;
            PveAIManager.Instance.MainRole.PlayPlayerSound(EPlayerSoundType.Die,FightTeam.TeamA);

            PveAIManager.Instance.MainRole.FightData.deaths++;
        }
        else if (!isMain)
        {
            targetAI.PlaySound(targetAI.DieClip);
            Broadcast.BroadcastMsg.Instance.Broadcast(ConditionMsg.KillMonster.ToString());
            targetAI.Die();

            PveAIManager.Instance.MainRole.FightData.killNum++;
        }

        if (isTrigger && atkId != targetId)
        {
            targetAI.GetTriggerType(TriggerType.Dead);
        }

        //如果是自己对自己的伤害--不会攻击命令
        if (!PveAIManager.Instance.IsMainRole(atkId))
        {
            // Runs for any attacker that is not the main role, including a monster that damaged
            // itself.
            atkAI.PatrolBeha.CheckNext();
        }
    }

    ~ProxySkill()
    {
        // The listeners are removed only when the singleton is finalized.
        BroadcastMsg.Instance.ReleaseListener<SkillCalculateMsg>(SkillMsg.BloodMsg.ToString(), ProcessSkillDamage);
        BroadcastMsg.Instance.ReleaseListener<int, int,bool>(SkillMsg.TargetDead.ToString(), TargetDead);
    }

}
