/*
 * Continuous beam-style behaviour. FxInit spawns the effect at the attacker's fire point and
 * parents it there. It aims at the target, using the pelvis joint in "Mpe" mode and one unit above
 * the target otherwise, and sets the run length from attackBehaviorParam1 milliseconds. Each frame
 * UpdateBehaviour re-aims the beam and stretches its particle renderer. Every attackBehaviorParam2
 * milliseconds it runs hit checks on the client owning the attacker's server controller and plays
 * hit effects on every client. Finish destroys the beam and invokes the callback, which for
 * CreateAttackBehavior is the owning skill's SkillFinish.
 */
using System;
using UnityEngine;
using Fighting;
using Combat.Enum;
using Combat.Controller;
using Combat.SkinMgr.Model;
using Combat.UAV;
using Combat.Other;

/// <summary>
/// 持续性攻击行为
/// </summary>
public class UavEasyLastBehaviour : UavSkillBehaviour {

    #region PrivateVariables

    private UnityEngine.Object FxObj;
    /// <summary>
    /// Latest hit effect instance, destroyed when the shooter dies.
    /// </summary>
    private GameObject penXueEffObj;
    /// <summary>
    /// Beam transform, parented to the attacker's fire point.
    /// </summary>
    private Transform Fx;
    /// <summary>
    /// Renderer whose lengthScale stretches the beam to the target.
    /// </summary>
    private ParticleSystemRenderer FxRender;

    /// <summary>
    /// Current aim point, also where hit effects spawn.
    /// </summary>
    protected Vector3 _pos;
    /// <summary>
    /// 时间差
    /// </summary>
    protected float _time;
    /// <summary>
    /// 持续时间
    /// </summary>
    protected float _finishTime;
    /// <summary>
    /// 触发计时
    /// </summary>
    protected float _triggerTime;
    /// <summary>
    /// 持续时间
    /// </summary>
    protected float _duration;

    /// <summary>
    /// Pelvis joint followed in "Mpe" mode; losing it ends the behaviour.
    /// </summary>
    private CombatSkinPersonThird.JointInfo _joint;

    /// <summary>
    /// Target's fight data, used to stop when the target dies.
    /// </summary>
    FightPlayerData dt;

    /// <summary>
    /// Fight data of the attacker's server controller, used to stop when the shooter dies.
    /// </summary>
    FightPlayerData sender;

    #endregion

    #region PublicFunction

    public override void FxInit() {
        // The scope is closed before the beam appears.
        CheckCloseGunSight();
        base.FxInit();
        if (_enemyLayer == -1) {
            UnityEngine.GameObject.Destroy(Fx.gameObject);
        }

        _time = Time.time;
        // For example, a param1 of 3000 gives 3 s, so the beam ends at Time.time + 3.
        _duration = _skillData.attackBehaviorParam1 * 0.001f;
        _finishTime = Time.time + _duration;
        dt = FightPlayerDataManager.Inst.GetPlayer(_targetChar.ID);

        Transform atkPos = _atkChar.notify.broadcastFun<Transform>((UInt16)LocalEventDefine.Le_ToYungaiAndchi);
        IBaseGameController sv = _atkChar.notify.broadcastFun<IBaseGameController>((UInt16)LocalEventDefine.Le_GetServer);
        GameObject prefab = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, _skillData.effect, atkPos.position, Quaternion.identity);
        Fx = prefab.transform;
        sender = FightPlayerDataManager.Inst.GetPlayer(sv.ID);
        if (Fx != null) {
            FxRender = Fx.GetComponentInChildren<ParticleSystemRenderer>();
            Fx.transform.parent = atkPos;
        }
        // In "Mpe" mode the first joint whose name contains "Pelvis" is used; if none matches,
        // _joint stays null and the first update ends the behaviour.
        if (PhotonTool.lastRoomData.gameMode == "Mpe") {
            MonoBehaviour mon = _targetChar.notify.broadcastFun<MonoBehaviour>((UInt16)LocalEventDefine.Le_GetBasicController_Model);
            if (mon is CombatSkinPersonThird) {
                CombatSkinPersonThird third = mon as CombatSkinPersonThird;
                for (int i = 0; i < third.joints.Length; i++) {
                    CombatSkinPersonThird.JointInfo jointInfo = third.joints[i];
                    if (jointInfo != null) {
                        if (jointInfo.name.Contains("Pelvis")) {
                            _pos = jointInfo.col.transform.position;
                            _joint = jointInfo;
                            Fx.LookAt(_pos);
                            break;
                        }
                    }
                }
            }
        }
        else {
            _pos = _targetChar.transform.position + Vector3.up;
            Fx.LookAt(_pos);
        }
    }

    public override void UpdateBehaviour() {
        if (!_hasInit || _isOver) {
            return;
        }

        if (PhotonTool.lastRoomData.gameMode == "Mpe") {
            // A lost joint or target transform ends the behaviour at once.
            if (_joint == null || _joint.col.transform == null) {
                _time = 0;
                Finish();
                return;
            }
            _pos = _joint.col.transform.position;
        }
        else {
            if (_targetChar.transform == null) {
                _time = 0;
                Finish();
                return;
            }
            _pos = _targetChar.transform.position + Vector3.up;
        }

        if (Fx == null) {
            _time = 0;
            Finish();
            return;
        }
        Fx.LookAt(_pos);
        Transform atkPos = _atkChar.notify.broadcastFun<Transform>((UInt16)LocalEventDefine.Le_ToYungaiAndchi);
        // The length scale is the negative attacker-to-target distance, e.g. 8 units gives -8,
        // which stretches the beam to reach the aim point.
        FxRender.lengthScale = -1 * Vector3.Distance(atkPos.position, _pos);

        // When the shooter dies, the last hit effect is removed and the behaviour ends.
        if (sender != null && sender.isDead) {
            if (penXueEffObj != null)
                GameObject.Destroy(penXueEffObj);
            _time = 0;
            Finish();
            return;
        }

        _time += UnityEngine.Time.deltaTime;
        // Checks the target's death only on a tick; a dead target ends the beam before any hit is
        // sent.
        if (_time >= _triggerTime) {
            if (dt != null && dt.isDead) {
                _time = 0;
                Finish();
                return;
            }
            IBaseGameController sv = _atkChar.notify.broadcastFun<IBaseGameController>((UInt16)LocalEventDefine.Le_GetServer);
            // Only the client whose player id matches the attacker's server controller gathers
            // targets and checks hits, while FxOver below runs on every client.
            if (_skillRange != null && sv.ID == PhotonNetwork.player.ID) {
                _targetList = _skillRange.CalTargetChars(_targetChar.transform);
                CheckHit();
            }
            FxOver();
            // The next tick is param2 milliseconds away, e.g. 250 gives 0.25 s between hits.
            _triggerTime = UnityEngine.Time.time + _skillData.attackBehaviorParam2 * 0.001f;
        }
        // A negative duration never ends the beam by time; it then stops only through the other
        // exits.
        if (_time >= _finishTime && _duration >= 0) {
            Finish();
        }
    }
    public override void FxOver() {
        // The hit effect and its sound are loaded from Resources by the configured names. Playback
        // volume follows the player's sound setting, and the effect object is destroyed after 3
        // seconds.
        var _penxue = Resources.Load("Prefabs/effect/" + _skillData.hit_effect);
        if (_penxue != null) {
            var _hitPos = _pos;
            penXueEffObj = UnityEngine.Object.Instantiate(_penxue, _hitPos, Quaternion.identity) as GameObject;
            var _penxueClip = Resources.Load("Audios/uavAudio/" + _skillData.soundhit);
            if (penXueEffObj != null) {
                penXueEffObj.gameObject.SetActive(true);
                // Random yaw between -90 and 90 degrees varies each hit effect.
                penXueEffObj.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(-90, 90), 0);
                if (_penxueClip != null)
                {
                    AudioSource ads = penXueEffObj.AddComponent<AudioSource>();
                    ads.clip = _penxueClip as AudioClip;
                    ads.volume = SystemSetStaticData.PlayerSetSound;
                    ads.Play();
                }
            }
            UnityEngine.Object.Destroy(penXueEffObj, 3f);
        }
    }
    public override void Finish() {
        if (Fx != null) {
            // The beam is destroyed before base Finish and the callback run.
            UnityEngine.GameObject.Destroy(Fx.gameObject);
        }
        base.Finish();
        if (_callBack != null)
            _callBack();
    }


    public override void HitTarget() {
        IBaseGameController sv = _atkChar.notify.broadcastFun<IBaseGameController>((UInt16)LocalEventDefine.Le_GetServer);
        IBaseGameController atkChar = _atkChar.notify.broadcastFun<IBaseGameController>((UInt16)LocalEventDefine.Le_GetOwner);
        // Damage is sent only from the client that owns the attacker's server controller.
        if (sv.ID != PhotonNetwork.player.ID)
            return;
        foreach (BasicController cell in _targetList) {
            FightPlayerData _targetData = FightPlayerDataManager.Inst.GetPlayer(cell.ID);
            int _mask = 0;
            // The ray layer follows the target's team; targets in neither team use the no-attack
            // player layer.
            if (_targetData.team == FightTeam.TeamA) {
                _mask = FightRayLayer.TeamA;
            }
            else if (_targetData.team == FightTeam.TeamB) {
                _mask = FightRayLayer.TeamB;
            }
            else {
                _mask = CombatLayerMask.PLAYER_NOATTACK;
            }
            if (_skillData.damageValue != 0) {
                CombatSkinPersonThird.JointInfo joint = GTool.GetJoint(cell, "Pelvis");

                RaycastHit hit;
                // A ray is cast from the target's root toward its pelvis joint, up to 100 units,
                // against the team layer and Cover. The hit counts only if the first object struck
                // is on the team layer, so cover in between blocks the damage.
                if (Physics.Raycast(cell.self.position, (joint.col.transform.position - cell.self.position).normalized, out hit, 100, (1 << _mask) | (1 << FightRayLayer.Cover))) {
                    if (hit.transform.gameObject.layer == _mask) {
                        object[] args = new object[4];
                        // Sniper skills deal a percent hit equal to the UAV's mode-dependent
                        // damage times the UavDamage bonus, e.g. 200 × 1.5 = 300; other skills use
                        // the configured damage fields.
                        if (_skillData.skillType == (int)UAVSkillType.UAVSkillTypeSniper) {
                            args[0] = (int)UAVSkillDamageType.Sniper;
                            args[1] = (int)UAVDamageValueType.HitPercent;
                            args[2] = (int)(UavBehaviourHelper.Instance.GetUavHurt((_atkChar as UavController).FightData) * BufferTotalAddition.Instance.Add.UavDamage);
                        }
                        else {
                            args[0] = _skillData.damageTypes;
                            args[1] = _skillData.damageValueType;
                            args[2] = _skillData.damageValue;
                        }
                        // Slot 3 is false when the owner reported by Le_GetOwner is a
                        // BasicController and true otherwise.
                        if (atkChar is BasicController) {
                            args[3] = false;
                        }
                        else {
                            args[3] = true;
                        }
                        sv.notify.broadcast((UInt16)ServerEventDefine.SE_AttackPointTry, hit, args);
                    }
                }

            }
            // The buff is applied to every gathered target, whether or not the ray hit or damage
            // was sent.
            CreateBuff(cell.ID);
        }
    }
    #endregion

    #region PrivateFunction
    /// <summary>
    /// 当使用火箭炮的时候如果鼠标开镜查看则关闭
    /// </summary>
    private void CheckCloseGunSight() {
        // The sight is closed only when the current weapon is a SnipeGun or SuperGum.
        Combat.Data.FightRunData weaponData = Combat.CombatTool.firstCache.curWeaponItem;
        if (weaponData != null) {
            WponType weaponType = (WponType)weaponData.curForm.ui.subclass;
            if (weaponType == WponType.SnipeGun
                || weaponType == WponType.SuperGum) {
                EventNotify.Broadcastmsg((UInt16)EventIDDefine.CombatWeaponOutEvent);
            }
        }
    }
    #endregion
}
