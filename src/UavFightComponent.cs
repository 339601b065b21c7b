/*
 * Picks and fires a UAV's skills and steers it toward targets. Init loads passive skill data and
 * subscribes to the passive trigger broadcast, the active-skill event and the enemy-selection
 * event. Clear releases the same three. Each OnUpdate faces the current enemy, moves or rechecks
 * range for the current skill, and updates it and any passive actions. Once CanUseNextSkill
 * allows, it lets CheckSkillDistance choose a fresh skill and target. CalculateDistance chooses
 * between switching the move component to UsingSkill, chasing, or falling back to Follow.
 */
using System;
using UnityEngine;
using Combat;
using Combat.Controller;
using Fighting;
using Combat.SkinMgr.Model;
using Combat.Other;
using Combat.Enum;

public class UavFightComponent : UavThirdFightComponent
{
    private bool _stop;
    private float _startWaitTime;
    private float _nextSkillTime;
    private float _useSkillRange;
    private int[] _playerSkills;
    private float _stopTime = 2f;
    private Uavskilldata[] _pasSkills;
    private BasicController _selectEnemy;

    public UavFightComponent()
        : base()
    {

    }

    public float UseSkillRange
    {
        get { return _useSkillRange; }
    }

    public BasicController SelectEnemy
    {
        get { return _selectEnemy; }
    }

    public override void Init(UavController uav)
    {
        base.Init(uav);

        CSEquipData equipData = ServerEquipData.Inst().GetCsEquipDataById(_uav.ID);
        if (equipData != null)
        {
            // _playerSkills stays null when there is no equipment data for this UAV id.
            _playerSkills = equipData.EQUNUMSKILL;
        }

        int count = _uav.FightData.PassiveSkills.Count;
        _pasSkills = new Uavskilldata[count];
        int skillId = 0;
        for (int i = 0; i < count; i++)
        {
            skillId = _uav.FightData.PassiveSkills[i];
            // Lookup results are stored as returned, and PassiveSkillLogic skips null entries.
            _pasSkills[i] = XmlsManager.Inst.UavSkillToXData.GetDataByID(skillId);
        }

        Broadcast.BroadcastMsg.Instance.AddListener<SkillActionType>(SkillType.Passive.ToString(), PassiveSkillLogic);
        EventNotify.Add<Uavskilldata>(169, ZhuDongSkill);
        EventNotify.Add<int>(174, SelectEnemyById);
    }

    public override void Clear()
    {
        base.Clear();

        Broadcast.BroadcastMsg.Instance.ReleaseListener<SkillActionType>(SkillType.Passive.ToString(), PassiveSkillLogic);
        EventNotify.Release<Uavskilldata>(169, ZhuDongSkill);
        EventNotify.Release<int>(174, SelectEnemyById);
    }

    public void PassiveSkillLogic(SkillActionType type)
    {
        Uavskilldata skillData = null;
        bool isPass = false;
        Uavskilldata needUseSkill = null;
        // Every passive skill whose Type1 matches the trigger and passes its check fires as a new
        // UavSkill added to the passive list, so one trigger can start several skills.
        for (int i = 0; i < _pasSkills.Length; i++)
        {
            skillData = _pasSkills[i];
            if (skillData != null && skillData.Type1 == (int)type)
            {
                isPass = SkillActionHelper.CheckPasSkill(_uav, _uav.BasicCtrl, type, skillData.parameter1, skillData.parameter2);

                if (isPass)
                {
                    needUseSkill = skillData;
                    UavSkill skill = new UavSkill(_uav, needUseSkill.id);
                    AddPasSkill(skill);
                    skill.UsePasSkill();
                }
            }
        }
    }

    public override void OnUpdate()
    {
        if (_enemy != null && _enemy != CombatTool.first)
        {
            Vector3 enemyPos = FightTools.GetXZ(_enemy.position);
            Vector3 playerPos = FightTools.GetXZ(_uav.Self.position);
            _uav.Rotate(enemyPos - playerPos);

            if (_curSkill != null)
            {           
                // skillType 2 takes the ranged branch and rechecks range. Other skills approach to
                // range minus 2; for example, a useSkillRange of 5 passes 3.
                if (_curSkill.SkillData.skillType != 2) //近战技能
                    _uav.move.GotoDestinationUpdate(_enemy, _useSkillRange - 2f, null);
                else
                    CalculateDistance();    //远程            
            }
        }

        if (_curSkill != null)
        {
            _curSkill.Update();
        }

        for (int i = 0; i < PassiveActionList.Count; i++)
        {
            PassiveActionList[i].Update();
        }

        if (!_uav.FightData.isDead)
        {
            // A dead UAV never picks skills. A live one picks only when CanUseNextSkill allows.
            if (!CanUseNextSkill())
                return ;

            CheckSkillDistance();
        }
    }

    public override void PassiveEvent(UavSkill skill, BasicController target)
    {
        if (skill != null)
        {
            skill.CalculatePasAttack(CtrlMode.First, _uav, target);
        }
    }
    private void SelectEnemyById(int ownerId)
    {
        // -1 clears the selection. An id with no controller leaves the previous selection in
        // place.
        if (ownerId == -1)
        {
            _selectEnemy = null;
        }
        else
        {
            BasicController bc = BasicController.Get(ownerId);
            if (bc != null)
            {
                _selectEnemy = bc;
            }
        }
    }
    private void ZhuDongSkill(Uavskilldata skillData)
    {      
        UavSkill tempSkill = new UavSkill(_uav, skillData.id);

        // A skill still in cooldown ignores the request.
        if (tempSkill.IsInCd())
            return;

         // Target-type skills use the player-selected enemy when there is one. Other cases run an
         // active search, which skips the line-of-sight check.
         if (_selectEnemy != null && skillData.skillType == (int)SkillTypeLx.Target)     //目标技能
         {
             _enemy = _selectEnemy;
         }
         else
         {
             _enemy = UavManager.Instance.SelectTarget(_uav, (SelectTargetType)tempSkill.SkillData.selectTargetType, _uav.FightData.team, true);
         }

        if (_enemy != null)
        {          
            FightPlayerData enemyData = FightPlayerDataManager.Inst.GetPlayer(_enemy.ID);

            if (enemyData.isDead)                     
                return;

            _curSkill = tempSkill;

            _uav.notify.broadcast(2019);
                                 
            _useSkillRange = _curSkill.SkillData.useSkillRange;               
            
            // DoPos 2 puts the UAV on the enemy's position before the range check.
            if (_curSkill.SkillData.DoPos == 2)
                _uav.Self.position = _enemy.position;

            CalculateDistance();
        }
    }

    public void StopFire()
    {       
        _stop = true;
        _stopTime = 2f;
    }

    public override void UseSkill(int skillId, BasicController target = null)
    {
        _curSkill = GetSkill(skillId);
        _curSkill.UseSkill();
    }

    public override void AnimaEvent()
    {
        if (_curSkill != null)
        {
            _curSkill.CalculateAttack(CtrlMode.First, _uav, _uav.sync.Enemy);
        }
    }

    private void CheckSkillDistance()
    {
        // An existing skill-and-target pair is kept. Otherwise the loop takes the first ready
        // skill. If that skill finds no target, it is cleared and the UAV returns to Follow, so
        // the next ready skill in SkillList is tried in the same pass.
        if (_curSkill != null && _enemy != null)
            return;

        if (_enemy == null)   
            _curSkill = null;

        foreach (UavSkill skill in SkillList)
        {
            if (skill.SkillData == null)
                continue;
           
            if (skill.IsInCd())
                continue;

            if (_curSkill == null )
            {
                _curSkill = skill;
                if(_curSkill.SkillData.skillType == (int)SkillTypeLx.Remote)
                    _useSkillRange = _uav.FightData.Range * BufferTotalAddition.Instance.Add.UavRange;
                else
                    _useSkillRange = _curSkill.SkillData.useSkillRange;

                _enemy = UavManager.Instance.SelectTarget(_uav, (SelectTargetType)_curSkill.SkillData.selectTargetType, _uav.FightData.team, false);
               
                if (_enemy != null)
                    CalculateDistance();
                else
                {
                    _uav.move.ChangeState(AIMoveState.Follow);
                    _curSkill = null;
                }
            }
        }
    }

    private void CalculateDistance()
    {
        Vector3 playerPos = FightTools.GetXZ(_uav.Self.position);
        Vector3 enemyPos = FightTools.GetXZ(_enemy.position);

        float dis = Vector3.Distance(playerPos, enemyPos);

        RaycastHit hit = new RaycastHit();
        // CheckNoCollider returns false when the line to the enemy hits nothing on the mask. The
        // skill therefore starts only with a clear line, within range, on an attackable enemy.
        if (CanUseNextSkill() && dis <= _useSkillRange && _enemy.EnableAttacked() && !UavManager.Instance.CheckNoCollider(_uav, _enemy, out hit, -2))
        {
            _uav.move.ChangeState(AIMoveState.UsingSkill);
        }
        else
        {
            if (_curSkill != null && _curSkill.SkillData.skillType != 2)   //统一往前走 不后移
            {
                _uav.move.GotoDestinationUpdate(_enemy, 0, delegate() {
                    _uav.move.ChangeState(AIMoveState.UsingSkill); //不在施法距离，正在追击过程中已到距离，更改状态施法
                }, false);
                return;
            }

            // Comparing squared distances avoids a square root; a range of 10 compares against
            // 100. The owner's distance is measured, not the UAV's, so the skill is dropped when
            // the enemy is too far from the owner.
            if (Vector3.SqrMagnitude(FightTools.GetXZ(_uav.BasicCtrl.position) - FightTools.GetXZ(_enemy.position)) > _useSkillRange * _useSkillRange)
            {                
                _uav.move.ChangeState(AIMoveState.Follow);             
                _curSkill = null;
            }
        }
    }

    public void UseCurSkill()
    {
        if (_curSkill != null)
        {
            _curSkill.UseSkill();

            if (_curSkill.SkillData.skillType == (int)SkillTypeLx.Remote)
                _startWaitTime = Time.time + _uav.UavData.frequency * 0.001f;
            else
                _startWaitTime = Time.time + _curSkill.SkillData.skilllast * 0.001f;
        }
    }

    private bool CanUseNextSkill()
    {
        // && binds tighter than ||, so either the elapsed wait or a current type 1 skill is
        // enough.
        if (Time.time >= _startWaitTime || _curSkill != null && _curSkill.SkillData.type == 1)
            return true;
        return false;
    }
}
