/*
 * Runs one drone skill, either active or passive, from data looked up by skill id. UseSkill or
 * UsePasSkill arm a firing sequence by setting _fireCount and _running. After that, Update calls
 * Play once per configured interval: passive skills go through the drone's sync passive event, and
 * other skills broadcast an animation. Each call to CalculateAttack or CalculatePasAttack spends
 * one shot and creates a behaviour. When the shots run out, or no target exists, the skill
 * finishes and clears the drone's sync state. Only the client whose player ID matches the drone
 * owner's ID starts cooldowns, broadcasts events and contacts the server; other clients only arm
 * the counter.
 */
using CSUI;
using ExitGames.Client.Photon;
using Combat.Controller;
using Combat.Enum;
using Combat.Other;
using Combat.UAV;
using Photon;
using System;
using System.Collections.Generic;
using UnityEngine;
using Fighting;
using CSUI.Core;

/// <summary>
/// 技能攻击无人机
/// </summary>
public class UavSkill
{
    /// <summary>
    /// Loaded once in the constructor; its cd and clipInterval values are in milliseconds and are
    /// scaled by 0.001 where used.
    /// </summary>
    private Uavskilldata _skillData;
    private UavController _uav;
    /// <summary>
    /// Absolute Time.time at which the cooldown ends; it stays 0 until GoToCD first runs.
    /// </summary>
    private float _nextTime;
    protected float _time;
    protected float _interval;
    /// <summary>
    /// Shots left in the current sequence, set from fireclip and decremented once per
    /// CalculateAttack or CalculatePasAttack call.
    /// </summary>
    protected int _fireCount;
    protected bool _running;
    private BuffBase _buffBase;
    /// <summary>
    /// Behaviours created for the current sequence; Interrupt stops them, and both finish methods
    /// clear the list.
    /// </summary>
    private List<UavSkillBehaviour> behaviourList;
    private BasicController _target;

    public UavSkill(UavController uav, int skillId)
    {
        _uav = uav;
        _skillData = XmlsManager.Inst.UavSkillToXData.GetDataByID(skillId);
        behaviourList = new List<UavSkillBehaviour>();
    }

    public Uavskilldata SkillData
    {
        get
        {
            return _skillData;
        }
    }

    /// <summary>
    /// 中断技能行为
    /// </summary>
    public void Interrupt()
    {
        _running = false;
        _fireCount = 0;
        foreach (UavSkillBehaviour skillBehaviour in behaviourList)
        {
            skillBehaviour.Stop();
        }
        SkillFinish();
    }

    public void Update()
    {
        if (_running)
        {
            // _interval starts at 0, so the first frame after arming fires at once. Play then sets
            // the real gap; for example, clipInterval 500 waits until more than 0.5 s has
            // accumulated.
            if (_fireCount > 0)
            {
                _time += Time.deltaTime;
                if (_time > _interval)
                {
                    _time = 0;
                    Play();
                }
            }
            else
            {
                // While running with _fireCount at zero or below (for example fireclip 0), Play
                // runs every frame.
                Play();
            }
        }
    }

    private void Play()
    {
        if (_skillData.type == 2)//被动技能
        {
            _uav.sync.PassiveEvent(this, _target);

        }
        else {
            _uav.notify.broadcast<string, float, bool>(NotifyTypes.UavPlayAnim, _skillData.AnimaName, 1f, true);
        }
        _interval = _skillData.clipInterval * 0.001f;
    }

    public void UseSkill()
    {
        // Only the drone owner's client starts the cooldown, notifies listeners and contacts the
        // server.
        if (_uav.BasicCtrl.ID == PhotonNetwork.player.ID)
        {
            if (_uav.sync.Enemy != null)
            {
                _fireCount = _skillData.fireclip;
                _running = true;
                // The cooldown starts when the skill is used, not when it finishes.
                GoToCD();
                object[] datas = new object[5];
                datas[0] = _skillData.id;
                datas[1] = _uav.ID;
                datas[2] = _uav.sync.Enemy.ID;
                datas[3] = (SkillType)_skillData.type;
                datas[4] = Combat.Controller.ECtrlType.UAV;
                _uav.BasicCtrl.notify.broadcast<object[]>(NotifyTypes.CustomEvent, datas);
                // Skills with skillType 2 are announced locally only and are never sent to the
                // server.
                if (_skillData.skillType != 2)
                {
                    datas = new object[2];
                    datas[0] = _skillData.id;
                    datas[1] = _uav.sync.Enemy.ID;
                    CustomEventManager.SendToServer(CustomEventCode.UseUavSkill, datas);
                }
            }
            else
            {
                // With no locked enemy nothing is armed; instead an OpenUAV message with the Open
                // state is broadcast.
                EventNotify.Broadcastmsg(NotifyEvent.OpenUAV, UAVBtnState.Open);
            }
        }else {
            _fireCount = _skillData.fireclip;
            _running = true;
        }

    }

    /// <summary>
    /// 释放被动技能
    /// </summary>
    /// <param name="target">目标</param>
    public void UsePasSkill(BasicController target = null)
    {
        // Clears any target from an earlier passive cast before taking the new one.
        _target = null;
        _target = target;
        if (_uav.BasicCtrl.ID == PhotonNetwork.player.ID)
        {
            if (_target == null)
            {
                // If no target is passed, one is chosen from the drone's team and the skill's
                // selectTargetType. If that also yields null, nothing is armed. Passive casts
                // never call GoToCD.
                _target = UavManager.Instance.SelectTarget(_uav, (SelectTargetType)_skillData.selectTargetType, _uav.FightData.team, false);
            }
            if (_target != null)
            {
                _fireCount = _skillData.fireclip;
                _running = true;
                object[] datas = new object[5];
                datas[0] = _skillData.id;
                datas[1] = _uav.ID;
                datas[2] = _target.ID;
                datas[3] = SkillType.Passive;
                datas[4] = Combat.Controller.ECtrlType.UAV;
                _uav.BasicCtrl.notify.broadcast<object[]>(NotifyTypes.CustomEvent, datas); 
            }
        }
        else
        {
            _fireCount = _skillData.fireclip;
            _running = true;
        }
    }

    public void GoToCD()
    {
        if (_uav.BasicCtrl.ID == PhotonNetwork.player.ID)
        {
            if (_skillData.type == 1)
            {
                EventNotify.Broadcastmsg(NotifyEvent.UAVSkillUpdateCD, _skillData.id);
            }
        }

        // For example, cd 5000 with a SkillCd multiplier of 0.8 puts the end of the cooldown 4 s
        // from now.
        _nextTime = Time.time + _skillData.cd * 0.001f * BufferTotalAddition.Instance.Add.SkillCd;
    }

    public bool IsInCd()
    {
        // A type 1 skill that was never used (_nextTime still 0) counts as ready.
        if ((_skillData.type == 1 && _nextTime == 0) || Time.time > _nextTime)
        {
            return false;
        }
        return true;
    }

    public void CalculateAttack(CtrlMode mode, IBaseGameController atkChar = null, Combat.Controller.BasicController target = null)
    {
        // In first-person mode the behaviour calls back SkillFinish. In third-person mode no
        // callback is passed. A null target ends the skill without spending a shot. In any other
        // mode no behaviour is created, but a shot is still spent.
        UavSkillBehaviour behaviour = null;
        if (mode == Combat.Enum.CtrlMode.First)
        {
            if (target != null)
            {
                behaviour = UavBehaviourHelper.Instance.CreateAttackBehavior(_uav, target.ID, _skillData, new Callback(SkillFinish));
            }
            else
            {
                SkillFinish();
                return;
            }

        }
        else if (mode == Combat.Enum.CtrlMode.Third)
        {
            if (target == null)
            {
                SkillFinish();
                return;
            }
            behaviour = UavBehaviourHelper.Instance.CreateBehaviourByThird(atkChar, target.ID, _skillData);
        }
        _fireCount--;
        if (_fireCount <= 0)
        {
            _running = false;
            // Behaviour types whose enum name contains "Last" are not finished here. In
            // first-person mode their SkillFinish callback ends the skill instead.
            if (!((AttackBehaviorType)_skillData.behaviorType).ToString().Contains("Last"))
            {
                SkillFinish();
            }
        }
        if (behaviour != null)
        {
            behaviourList.Add(behaviour);
        }
    }

    //被动技能释放
    public void CalculatePasAttack(CtrlMode mode, IBaseGameController atkChar = null, Combat.Controller.BasicController target = null)
    {
        // The passive counterpart finishes through PasSkillFinish. It always finishes when shots
        // run out, with no "Last" check.
        UavSkillBehaviour behaviour = null;
        //第一人称的逻辑
        if (mode == Combat.Enum.CtrlMode.First)
        {
            if (target != null)
            {
                behaviour = UavBehaviourHelper.Instance.CreateAttackBehavior(_uav, target.ID, _skillData, new Callback(PasSkillFinish));
            }
            else
            {
                PasSkillFinish();
                return;
            }

        }
        else if (mode == Combat.Enum.CtrlMode.Third)
        {
            if (target == null)
            {
                PasSkillFinish();
                return;
            }
            behaviour = UavBehaviourHelper.Instance.CreateBehaviourByThird(atkChar, target.ID, _skillData);
        }
        _fireCount--;
        if (_fireCount <= 0)
        {
            PasSkillFinish();
        }
        if (behaviour != null)
        {
            behaviourList.Add(behaviour);
        }
    }

    private void SkillFinish()
    {
        // The list is cleared without stopping behaviours; only Interrupt calls Stop first. This
        // method does not reset _running.
        behaviourList.Clear();
        _uav.sync.LockEnemy(null);
        _uav.sync.SetNullSkill();
    }

    /// <summary>
    /// 被动技能完成，可释放下个被动技能
    /// </summary>
    private void PasSkillFinish()
    {
        // Clearing _running here stops Update, and removing the skill from sync lets the next
        // passive skill be cast.
        behaviourList.Clear();
        _running = false;
        _uav.sync.RemovePasSkill(this);
    }

    public override string ToString()
    {
        return string.Format("[ UavSkill _uav={0}, _target={1}, cd={2}]", _uav, _target, IsInCd());
    }
}
