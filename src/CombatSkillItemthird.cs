/*
 * Base skill item for a UAV that holds the skill config, the owner, firing state, cooldown time
 * and the behaviours the skill spawned. UseSkill or UsePasSkill arms _fireCount from fireclip and
 * sets _running. Update, when called once per frame, then fires Play every clipInterval
 * milliseconds. Each shot goes through CalculateAttack, which creates a behaviour with
 * CreateBehaviourByThird and decrements the count; at zero the run stops and SkillFinish clears
 * the list. Interrupt stops every tracked behaviour, and cooldown is kept as an absolute Time.time
 * in _nextTime.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


using Combat.Enum;
using Fighting;
using Combat.Controller;
using Combat.SkinMgr.Model;
using Combat.Other;

/// <summary>
/// 技能项
/// </summary>
public class CombatSkillItemThird {
    #region Variable

    protected Uavskilldata _skillData;
    protected BasicController _player;
    /// <summary>
    /// Target id or direction that Play passes to CalculateAttack.
    /// </summary>
    protected object _enemy;
    /// <summary>
    /// 下次使用技能的时间
    /// </summary>
    protected float _nextTime;
    /// <summary>
    /// Seconds gathered since the last shot; reset to zero on each shot.
    /// </summary>
    protected float _time;
    /// <summary>
    /// Gap between shots in seconds.
    /// </summary>
    protected float _interval;
    /// <summary>
    /// 剩余攻击次数
    /// </summary>
    protected int _fireCount;
    /// <summary>
    /// 是否正在技能释放
    /// </summary>
    protected bool _running;
    /// <summary>
    /// Behaviours spawned by the current run; cleared by SkillFinish and PasSkillFinish without
    /// being stopped, while UavBehaviourHelper keeps its own list of them.
    /// </summary>
    protected List<UavSkillBehaviour> behaviourList; //list:一个技能的攻击列表
    /// <summary>
    /// Set true by SkillFinish and false when the base UseSkill starts.
    /// </summary>
    protected bool isFinish;
    /// <summary>
    /// Target of the passive path, shown by ToString.
    /// </summary>
    protected BasicController _target;
    #endregion

    #region ConstructFunction
    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="playerUav">UAV与玩家绑定</param>
    public CombatSkillItemThird(BasicController uav, Uavskilldata dt) {
        _player = uav;
        _skillData = dt;
        // clipInterval is in milliseconds, e.g. 200 gives 0.2 s between shots.
        _interval = _skillData.clipInterval * 0.001f;
        behaviourList = new List<UavSkillBehaviour>();
    }
    #endregion

    #region PublicFunction

    /// <summary>
    ///  技能数据
    /// </summary>
    public Uavskilldata SkillData {
        get { return _skillData; }
    }
    /// <summary>
    /// 下一次可以使用技能的时间
    /// </summary>
    public float NextTime {
        get { return _nextTime; }
    }
    /// <summary>
    /// 打断技能
    /// </summary>
    public void Interrupt() {
        // The count is zeroed and running cleared before the behaviours are stopped, so Update
        // fires nothing further. SkillFinish then empties the list.
        _running = false;
        _fireCount = 0;
        foreach (UavSkillBehaviour behaviour in behaviourList) {
            behaviour.Stop();
        }
        SkillFinish();
    }

    /// <summary>
    /// 主动技能
    /// </summary>
    public void Update() {
        // With shots left, a shot fires once the gathered time exceeds _interval, so the first
        // shot comes one interval after use, e.g. 0.2 s. If the run is still marked running with
        // no shots left, Play is called on that frame.
        if (_running) {
            if (_fireCount > 0) {
                _time += Time.deltaTime;
                if (_time > _interval) {
                    _time = 0;
                    Play();
                }
            }
            else {
                Play();
            }
        }
    }

    protected virtual void Play() {
        // Passes the owner and the stored _enemy.
        CalculateAttack(_player, _enemy);
    }

    /// <summary>
    /// 主动技能使用
    /// </summary>
    /// <param name="enemy"></param>
    public virtual void UseSkill(object enemy) {
        // Buff skills leave the run unarmed here, so Update fires nothing for them.
        isFinish = false;
        FightPlayerData data = FightPlayerDataManager.Inst.GetPlayer(_player.ID);

        _enemy = enemy;
        if (SkillData.Type1 != (int)SkillType.Buff) {
            _fireCount = _skillData.fireclip;
            _running = true;
        }
    }
    /// <summary>
    /// 被动技能使用
    /// </summary>
    /// <param name="enemy"></param>
    public void UsePasSkill(BasicController target = null) {
        // An explicit target wins. Otherwise the owning client selects one using its team, and
        // remote clients arm the run without a target.
        _target = null;
        _target = target;
        if (_player.ID == PhotonNetwork.player.ID) {
            if (_target == null) {
                FightPlayerData data = FightPlayerDataManager.Inst.GetPlayer(_player.ID);
                _target = UavManager.Instance.SelectTarget(_player, (SelectTargetType)_skillData.selectTargetType, data.team);
            }
            // With no target found, nothing is armed or broadcast.
            if (_target != null) {
                _fireCount = _skillData.fireclip;
                _running = true;

                object[] args = new object[5];
                args[0] = _skillData.id;
                args[1] = _player.ID;
                args[2] = _target.ID;
                // Passive uses report SkillType.Passive in slot 3 of the same payload layout
                // UseSkill sends.
                args[3] = SkillType.Passive;
                args[4] = ECtrlType.Player;
                _player.notify.broadcast((UInt16)LocalEventDefine.Le_UavUsedSkill, args);
            }
        }
        else {
            _fireCount = _skillData.fireclip;
            _running = true;
        }
    }
    /// <summary>
    /// 进入CD
    /// </summary>
    public void GoToCD() {
        // Same cooldown formula as in the derived class, without events.
        _nextTime = Time.time + _skillData.cd * 0.001f * BufferTotalAddition.Instance.Add.SkillCd;
    }
    /// <summary>
    /// 技能是否在CD
    /// </summary>
    /// <returns></returns>
    public bool IsInCd() {
        // False when _nextTime is zero (never set or Reset) or already passed. With _nextTime 17,
        // Time.time 16.5 and 17 both give true, since the test is strictly greater.
        return (_nextTime == 0 || Time.time > _nextTime) ? false : true;
    }
    /// <summary>
    /// 计算攻击
    /// </summary>
    /// <param name="atkChar"></param>
    /// <param name="target"></param>
    public virtual void CalculateAttack(IBaseGameController atkChar = null, object target = null) {
        UavSkillBehaviour behaviour = null;
        // The behaviour is built with _player as attacker and the given target, through the
        // third-person factory.
        behaviour = UavBehaviourHelper.Instance.CreateBehaviourByThird(_player, target, _skillData);
        _fireCount--;
        if (_fireCount <= 0) {
            _running = false;
            // Behaviour types named with "Last" keep the list until they finish on their own.
            if (!((AttackBehaviorType)_skillData.behaviorType).ToString().Contains("Last")) {
                SkillFinish();
            }
        }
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
    public virtual void CalculatePasAttack(CtrlMode mode, IBaseGameController atkChar = null, BasicController target = null) {
        UavSkillBehaviour behaviour = null;
        // A null target ends the passive run without spending a shot.
        if (target == null) {
            PasSkillFinish();
            return;
        }
        // Here the atkChar argument, not _player, is the attacker.
        behaviour = UavBehaviourHelper.Instance.CreateBehaviourByThird(atkChar, target.ID, _skillData);

        _fireCount--;
        if (_fireCount <= 0) {
            PasSkillFinish();
        }
        if (behaviour != null) {
            behaviourList.Add(behaviour);
        }
    }
    /// <summary>
    /// 技能完成
    /// </summary>
    protected void SkillFinish() {
        // Marks the run complete for the active path.
        behaviourList.Clear();
        isFinish = true;
    }

    /// <summary>
    /// Passive counterpart that leaves isFinish unchanged.
    /// </summary>
    protected void PasSkillFinish() {
        behaviourList.Clear();
    }
    public virtual string ToString() {
        // Formats the owner, the passive target and the current cooldown state.
        return string.Format("[ UavSkill _uav={0}, _target={1}, cd={2}]", _player, _target, IsInCd());
    }
    #endregion
}
