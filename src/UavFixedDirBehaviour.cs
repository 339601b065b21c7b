/*
 * Launches an effect along the attacker's own aim direction instead of at a target, moving it each
 * frame until it touches layer 8, uses up its hit count, or exceeds its flight distance. The Init
 * overloads store the attacker and skill, derive _dir through ParseTarget from the camera or body
 * facing, and abort when no direction was found. FxInit spawns the pooled effect at the shoot
 * position. UpdateBehaviour moves it and raycasts ahead, letting the owning client call HitTarget,
 * which damages each target at most once and counts down _hitCount. FxOver only plays the impact
 * effect and sound; the stop decision stays in UpdateBehaviour.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.SkinMgr;
using Combat.Other;
using Combat.Enum;
using Combat.SkinMgr.Model;
using Fighting;
/// <summary>
/// 定向发射
/// </summary>
public class UavFixedDirBehaviour : UavSkillBehaviour
{
    private Object FxObj;
    private Transform Fx;
    protected Vector3 _dir;
    /// <summary>
    /// Hits left before the projectile stops, loaded from attackBehaviorParam2; -1 means no limit.
    /// </summary>
    protected int _hitCount;
    /// <summary>
    /// Distance left to fly, loaded from attackBehaviorParam3; -1 means no limit.
    /// </summary>
    protected float _flyDis;
    /// <summary>
    /// Targets already damaged, kept across frames so a projectile that continues past a target
    /// never damages it twice.
    /// </summary>
    protected List<BasicController> _ids = new List<BasicController>();
    public override void Init(IBaseGameController attack, object target, Uavskilldata skill, Callback overCallBack, int triggerManId = 0, bool isTrigger = false)
    {
        _isTrigger = isTrigger;
        _atkChar = attack;
        _skillData = skill;
        // The id is parsed into a long from a string that ends with the milliseconds since
        // startup.
        _id = long.Parse(attack.ID + _skillData.id + ((int)(Time.realtimeSinceStartup * 1000f)).ToString());
        ParseTarget(target);
        _callBack = overCallBack;
        _triggerManId = triggerManId;
        // ParseTarget must run after _atkChar is set because it queries the attacker. A zero
        // direction ends the skill before any skill range is created.
        if (_dir == Vector3.zero)
        {
            Finish();
            return;
        }
        _skillRange = SkillHelper.Instance.CreateSkillRange((SkillRangeType)_skillData.rangeType, _skillData.rangeDistance, 0, 0, _atkChar, _targetChar,_skillData.effectTargetType);
        StartBehaviour();
    }

    /// <summary>
    /// This lighter overload sets no callback or trigger data and creates no skill range; its id
    /// comes from the current Unix time.
    /// </summary>
    public override void Init(IBaseGameController atkChar,  object target, Uavskilldata skill)
    {
        _atkChar = atkChar;
        _id = long.Parse(UITools.ToUnixTimeFromNow().ToString());
        ParseTarget(target);
        _skillData = skill;
        if (_dir == Vector3.zero || _atkChar == null)
        {
            Finish();
            return;
        }
        StartBehaviour();
    }

    /// <summary>
    /// The target argument is ignored. For a local FightController the direction is the scene
    /// camera's forward in first-person mode, otherwise the third-person body animation's forward.
    /// Any other controller leaves _dir unchanged.
    /// </summary>
    protected override void ParseTarget(object target)
    {
        var controller = _atkChar.notify.broadcastFun<IBaseGameController>(P.k11_GetGameController);
        FightController controller_local = controller as FightController;
        if (controller_local != null)
        {
            if (controller_local.ctrlMode == CtrlMode.First)
            {
                _dir = controller_local.look.scenecamera.transform.forward;
            }
            else
            {
                object obj = controller_local.notify.broadcastFun<MonoBehaviour>(P.k21_GetFigher);
                CombatSkinPersonThird cp = obj as CombatSkinPersonThird;

                _dir = cp.bodyAnim.forward.forward;

            }
        }
    }
    public override void FxInit()
    {
        base.FxInit();
        // Limits are reloaded from the skill data each time the effect is created.
        _hitCount = _skillData.attackBehaviorParam2;
        _flyDis = _skillData.attackBehaviorParam3;
        if (_enemyLayer == -1)
        {
            Object.Destroy(Fx.gameObject);
        }
        var attackPos = _atkChar.notify.broadcastFun<Transform>(P.k214_GetWorldShootPos);
        if (attackPos == null)
        {
            Finish();
            return;
        }
        Fx = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT,
                                                _skillData.effect,
                                                attackPos.position,
                                                Quaternion.identity).transform;
        // Orients the effect toward a point 100 units along _dir; movement itself uses _dir
        // directly.
        Vector3 p = attackPos.position + _dir * 100;
        Fx.LookAt(p);
    }
    public override void Finish()
    {
        if (Fx != null)
        {
            Object.Destroy(Fx.gameObject);
        }
        base.Finish();
    }
    public override void UpdateBehaviour()
    {
        if (!_hasInit || _isOver)
        {
            return;
        }
        if (Fx == null || _dir == Vector3.zero)
        {
            Finish();
            return;
        }
        var value = _skillData.attackBehaviorParam1;
        // Distance travelled this frame, reused below so the range countdown matches actual
        // movement; e.g. speed 30 at 0.02 s gives 0.6 units.
        var sd = value * Time.deltaTime;
        Fx.position += _dir * sd;
        var gc = _atkChar.notify.broadcastFun<IBaseGameController>(P.k11_GetGameController);
        if (Physics.Raycast(new Ray(Fx.position, _dir), out _hit, 1f, _enemyLayer| (1 << 8)))
        {
            // Each hit that yields targets plays the impact effect, but the projectile keeps
            // flying unless a stop condition below applies.
            if (_skillRange != null && gc.ID == PhotonNetwork.player.ID)
            {
                _skillRange.SetBehaviorValue(_hit.point);
                if (_hit.transform)
                {
                    
                    _targetList = _skillRange.CalTargetChars(_hit.transform);
                    if (_targetList != null && _targetList.Count > 0)
                    {
                        HitTarget();
                        FxOver();
                    }
                }
            }
            // A layer-8 hit ends the skill without an impact effect. Otherwise the skill stops
            // once the hit count reaches zero; with _hitCount 3, the third damaging hit lowers it
            // to 0 and stops it in that same frame.
            if (_hit.transform.gameObject.layer == 8)
            {
                Finish();
            }
            else if (_hitCount != -1 && _hitCount <= 0)
            {
                FxOver();
                Finish();
            }
        }
        // Range countdown: with attackBehaviorParam3 of 10 and speed 30, the projectile stops
        // after roughly a third of a second.
        if (_flyDis != -1)
        {
            _flyDis -= sd;
            if (_flyDis <= 0)
            {
                FxOver();
                Finish();
            }
        }
    }

    public override void HitTarget()
    {
        var gc = _atkChar.notify.broadcastFun<IBaseGameController>(P.k11_GetGameController);
        var controller = _atkChar.notify.broadcastFun<IBaseGameController>(P.k10_GetController);
        if (gc.ID != PhotonNetwork.player.ID)
        {
            return;
        }
        RaycastHit outHit;
        foreach (BasicController target in _targetList)
        {
            // Targets already damaged are skipped entirely, including their buffs.
            if (_ids.Contains(target))
            {
                continue;
            }
            FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(target.ID);
            int layer = 0;
            if (player.team == FightTeam.TeamA)
            {
                layer = 17;
            }
            else if (player.team == FightTeam.TeamB)
            {
                layer = 18;
            }
            else
            {
                layer = 19;
            }
            if (_skillData.damageValue != 0)
            {

                CombatSkinPersonThird.JointInfo joint = GTool.GetJoint(target,"Pelvis");
                var dir = (joint.col.transform.position - Fx.position).normalized;
                if (Physics.Raycast(Fx.position, dir, out outHit, 100f, 1 << layer | 1 << 8))
                {

                    if (outHit.transform.gameObject.layer == layer)
                    {
                        // A target is recorded and counted only when the line-of-sight raycast
                        // reaches its team layer. Targets that were not reached stay out of _ids,
                        // so they still receive CreateBuff on later hits.
                        _ids.Add(target);
                        if (_hitCount != -1)
                        {
                            _hitCount -= 1;
                        }
                        object[] values = new object[4];
                        if (_skillData.skillType == 2)
                        {
                            values[0] = 2;
                            values[1] = 2;
                            values[2] = (int)(UavBehaviourHelper.Instance.GetUavHurt((_atkChar as UavController).FightData) * BufferTotalAddition.Instance.Add.UavDamage);
                        }
                        else
                        {
                            values[0] = _skillData.damageTypes;
                            values[1] = _skillData.damageValueType;
                            values[2] = _skillData.damageValue;
                        }
                        if (controller is BasicController)
                            values [3] = false;
                        else
                            values [3] = true;
                        gc.notify.broadcast(P.k209_AttackTarget, outHit, values);
                    }
                }
            }
            CreateBuff(target.ID);
        }
    }

    /// <summary>
    /// Falls back to the effect's position when _hit.point is zero, such as when the distance limit
    /// ends a flight with no raycast hit. It neither destroys the effect nor calls Finish.
    /// </summary>
    public override void FxOver()
    {
        Object fx = Resources.Load("Prefabs/effect/" + _skillData.hit_effect);
        if (fx != null)
        {
            Vector3 hitpos = _hit.point;
            if (_hit.point == Vector3.zero)
            {
                if (Fx != null)
                    hitpos = Fx.position;
            }
            GameObject temp = Object.Instantiate(fx, hitpos, Quaternion.identity) as GameObject;
           

            Object audioObj = Resources.Load("Audios/uavAudio/" + _skillData.soundhit);
            if (temp != null)
            {
                temp.gameObject.SetActive(true);
                temp.transform.rotation = Quaternion.Euler(0, Random.Range(-90, 90), 0);
                if (audioObj != null)
                {
                    AudioSource temp_Audio = temp.AddComponent<AudioSource>();
                    temp_Audio.clip = audioObj as AudioClip;
                    temp_Audio.volume = SystemSetStaticData.PlayerSetSound;
                    temp_Audio.Play();
                }
            }
            Object.Destroy(temp, 3f);
        }
    }
}
