/*
 * Extends the base skill item with first-person use logic. UseSkill picks a target through
 * UavManager. On the owning client it either sends an AddBuff server event per configured buff, or
 * arms a firing run, enters cooldown and broadcasts Le_UavUsedSkill with the target id or camera
 * direction. Other clients only arm the run. The inherited Update then reaches CalculateAttack
 * here, which spawns attack behaviours through UavBehaviourHelper.CreateAttackBehavior with
 * SkillFinish as their callback until _fireCount is spent. GoToCD here also broadcasts the UI
 * ready and cooldown events.
 */
using System;
using UnityEngine;

using Combat.Enum;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.UAV;
using Combat.Other;

using Fighting;

using Combat.SkinMgr.Model;

/// <summary>
/// 技能释放控制
/// </summary>
public class CombatSkillItemFirst : CombatSkillItemThird {
    #region PublicVariables

    public bool CanUse;

    #endregion

    #region ConstructFunction
    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="playerUav">UAV与玩家绑定</param>
    public CombatSkillItemFirst(BasicController uav, Uavskilldata dt)
        : base(uav, dt) {
    }
    #endregion

    #region Void

    /// <summary>
    /// CD
    /// </summary>
    public void Reset() {
        // A zero _nextTime is read by IsInCd as "no cooldown pending", so the skill is usable
        // again at once.
        _nextTime = 0;
    }

    /// <summary>
    /// 进入CD
    /// </summary>
    public void GoToCD() {
        // cd is in milliseconds and is scaled by the global SkillCd bonus, e.g. cd 5000 with
        // SkillCd 1.0 at Time.time 12 gives _nextTime 17. This method hides the base GoToCD rather
        // than overriding it, so a call through a CombatSkillItemThird reference sets the time but
        // sends no events.
        _nextTime = Time.time + _skillData.cd * 0.001f * BufferTotalAddition.Instance.Add.SkillCd;
        // Events go out only for type 1 skills; skillType 5 uses the combat-specific pair of event
        // ids, any other value the generic pair. The cooldown event carries duration, end time and
        // skill id.
        if (_skillData.type == 1) {
            if (_skillData.skillType == 5) {
                EventNotify.Broadcastmsg<int>((UInt16)EventIDDefine.CombatUAVSkillReadyEvent, _skillData.id);
                EventNotify.Broadcastmsg<float, float, int>((UInt16)EventIDDefine.CombatSkillCD, _skillData.cd * 0.001f * BufferTotalAddition.Instance.Add.SkillCd, _nextTime, SkillData.id);
            }
            else {
                EventNotify.Broadcastmsg<int>((UInt16)EventIDDefine.UAVSkillReadyEvent, _skillData.id);
                EventNotify.Broadcastmsg<float, float, int>((UInt16)EventIDDefine.SkillCD, _skillData.cd * 0.001f * BufferTotalAddition.Instance.Add.SkillCd, _nextTime, SkillData.id);
            }
        }
    }
    /// <summary>
    /// 计算攻击
    /// </summary>
    /// <param name="atkChar"></param>
    /// <param name="target"></param>
    public override void CalculateAttack(IBaseGameController atkChar = null, object target = null) {
        UavSkillBehaviour behaviour = null;
        // Attack behaviours get SkillFinish as their completion callback, trigger id 0 and
        // isTrigger false.
        behaviour = UavBehaviourHelper.Instance.CreateAttackBehavior(atkChar, target, _skillData, SkillFinish, 0, false);
        // Each call spends one shot, e.g. fireclip 3 ends the run on the third call. Types whose
        // enum name contains "Last", such as FlickEasyLast, are not finished here; their behaviour
        // invokes SkillFinish through the callback when it ends.
        _fireCount--;
        if (_fireCount <= 0) {
            _running = false;
            if (!((AttackBehaviorType)_skillData.behaviorType).ToString().Contains("Last")) {
                SkillFinish();
            }
        }
        // The factory returns null for an unmapped behaviorType; the shot has still been counted.
        if (behaviour != null) {
            behaviourList.Add(behaviour);
        }

    }

    /// <summary>
    /// 被动触发计算攻击
    /// </summary>
    /// <param name="mode"></param>
    /// <param name="atkChar"></param>
    /// <param name="target"></param>
    public override void CalculatePasAttack(CtrlMode mode, IBaseGameController atkChar = null, BasicController target = null) {
        // Without a target the passive run is closed without spending a shot; with one, the
        // behaviour is created with _player as attacker.
        UavSkillBehaviour behaviour = null;
        if (target != null) {
            behaviour = UavBehaviourHelper.Instance.CreateAttackBehavior(_player, target.ID, _skillData, SkillFinish, 0, false);
        }
        else {
            PasSkillFinish();
            return;
        }
        _fireCount--;
        // PasSkillFinish only clears the behaviour list; isFinish and _running are left untouched.
        if (_fireCount <= 0) {
            PasSkillFinish();
        }
        if (behaviour != null) {
            behaviourList.Add(behaviour);
        }
    }


    /// <summary>
    /// 技能被使用
    /// </summary>
    /// <param name="enemy"></param>
    public override void UseSkill(object enemy) {
        // The target is chosen before the owner check so buff skills and ID-synced skills share
        // it; for buff skills a null target means no buff is sent.
        FightPlayerData data = FightPlayerDataManager.Inst.GetPlayer(_player.ID);
        BasicController target = UavManager.Instance.SelectTarget(_player, (SelectTargetType)_skillData.selectTargetType, data.team);
        // Only the client whose Photon player id matches the owner sends buffs or broadcasts the
        // use; other clients only arm the run below.
        if (_player.ID == PhotonNetwork.player.ID) {
            if (_skillData.Type1 == (int)SkillType.Buff) {
                // One AddBuff server event per buff id that has a config entry, with payload [buff
                // id, target id, true]; nothing is sent without a target.
                for (int i = 0; i < _skillData.buffid.Length; i++) {
                    Uavbuffdata buffData = XmlsManager.Inst.UavBuffDatas.GetDataByID(_skillData.buffid[i]);
                    if (buffData != null && target != null) {
                        object[] obs = new object[3];
                        obs[0] = _skillData.buffid[i];
                        obs[1] = target.ID;
                        obs[2] = true;
                        CustomEventManager.SendToServer(CustomEventTypeCode.AddBuff, obs);
                    }
                }
            }
            else if (_skillData.Type1 != (int)SkillType.Buff) {
                // The run and the cooldown start before the payload is built, so a cancelled
                // ID-sync use below still leaves the cooldown set.
                _fireCount = _skillData.fireclip;
                _running = true;
                GoToCD();
                object[] args = new object[5];
                args[0] = _skillData.id;
                args[1] = _player.ID;
                // ID-sync skills need a target; without one the skill button is reopened and the
                // run is cancelled before anything is broadcast.
                if (GTool.GetSkillSync(_skillData.behaviorType) == SkillSyncType.ID) {
                    if (target == null) {
                        EventNotify.Broadcastmsg<UAVBtnState, int>((UInt16)EventIDDefine.UAVSkillBtnState, UAVBtnState.Open, _skillData.id);
                        SkillFinish();
                        _running = false;
                        _fireCount = 0;
                        return;
                    }
                    args[2] = target.ID;
                }
                else if (GTool.GetSkillSync(_skillData.behaviorType) == SkillSyncType.Dir) {
                    // Dir-sync skills send the forward vector of the owner's scene camera instead
                    // of a target id.
                    args[2] = (_player as FightController).look.scenecamera.transform.forward;
                }
                // Stored so that Play hands the same target id or direction to CalculateAttack;
                // for other sync types args[2] stays null.
                _enemy = args[2];
                args[3] = (SkillType)_skillData.type;
                args[4] = ECtrlType.Player;
                // Payload layout is [skill id, owner id, target id or direction, skill type,
                // control type].
                _player.notify.broadcast((UInt16)LocalEventDefine.Le_UavUsedSkill, args);

            }
        }
        else {
            // Remote copies count shots but keep whatever _enemy was stored before.
            _fireCount = _skillData.fireclip;
            _running = true;
        }
    }
    #endregion
}
