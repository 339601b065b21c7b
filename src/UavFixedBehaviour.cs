/*
 * Fires an effect from the attacker's shoot position toward a slightly jittered point on the
 * target, then flies it in a straight line each frame until a short forward raycast hits
 * something. FxInit spawns the pooled effect and fixes the unit direction _dir. UpdateBehaviour
 * moves the effect and, on a hit, lets only the owning client resolve targets and call HitTarget,
 * which applies damage behind a line-of-sight check and adds buffs. FxOver then plays the impact
 * effect and sound and ends the skill through Finish, using the _hit, _targetList and _skillRange
 * fields shared with the base class.
 */
using UnityEngine;
using Combat.Controller;
using Combat.SkinMgr.Model;
using Combat.Enum;
using Combat.Other;
using Fighting;

/// <summary>
/// 随机发射
/// </summary>
public class UavFixedBehaviour : UavSkillBehaviour
{
    private Object FxObj;
    private Transform Fx;
    protected Vector3 _dir;
    public override void FxInit()
    {
        base.FxInit();
        if (_enemyLayer == -1)
        {
            Object.Destroy(Fx.gameObject);
        }
        // The shoot position comes from the attacker's notify channel; with no origin to fire
        // from, the skill ends at once.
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
        // In "Mpe" mode the aim point is the target's Pelvis joint collider; otherwise it is one
        // unit above the target's transform. Both add up to ±0.1 of random jitter per axis.
        if (PhotonTool.lastRoomData.gameMode == "Mpe")
        {
        
            object 	obj = _targetChar.notify.broadcastFun<MonoBehaviour>(P.k21_GetFigher);
            if (obj is CombatSkinPersonThird)
            {
                CombatSkinPersonThird third = obj as CombatSkinPersonThird;
                // Only the first joint whose name contains "Pelvis" is used; if none matches, or
                // the fighter is not a CombatSkinPersonThird, _dir stays zero and UpdateBehaviour
                // finishes the skill on its first tick.
                for (int i = 0; i < third.joints.Length; i++)
                {
                    CombatSkinPersonThird.JointInfo j = third.joints[i];
                    if (j != null && j.name.Contains("Pelvis"))
                    {
                        Vector3 p = j.col.transform.position + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f));
                        Fx.LookAt(p);
                        // Normalized so that speed comes only from attackBehaviorParam1; e.g. a
                        // value of 20 with a 0.05 s frame moves the effect 1 unit that frame.
                        _dir = (p - attackPos.position).normalized;
                        break;
                    }
                }
            }
        }
        else
        {
            Vector3 p = _targetChar.transform.position + Vector3.up + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f));
            Fx.LookAt(p);
            _dir = (p - attackPos.position).normalized;
        }
    }
    /// <summary>
    /// Removes the flying effect, if it still exists, before the base class completes the skill.
    /// </summary>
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
        // A missing effect or a zero direction means FxInit could not aim, so the skill ends
        // instead of moving.
        if (Fx == null ||
            _dir == Vector3.zero)
        {
            Finish();
            return;
        }
        Fx.position += _dir * _skillData.attackBehaviorParam1 * Time.deltaTime;
        var gc = _atkChar.notify.broadcastFun<IBaseGameController>(P.k11_GetGameController);
        // The ray reaches only 1 unit ahead, so contact is caught just before the effect arrives.
        // The mask joins _enemyLayer with layer 8, and any hit ends the flight through FxOver,
        // whether or not targets were found.
        if (Physics.Raycast(new Ray(Fx.position, _dir), out _hit, 1f, _enemyLayer | (1 << 8)))
        {
            // Only the client whose game controller ID matches the local Photon player computes
            // targets, so each hit is resolved once rather than once per client.
            if (_skillRange != null &&
                gc != null && gc.ID == PhotonNetwork.player.ID &&
                _hit.transform)
            {
                // In "Mpe" mode targets are resolved from the root of the hit transform without
                // SetBehaviorValue; otherwise the hit point is handed to the range first.
                if (PhotonTool.lastRoomData.gameMode == "Mpe")
                {
                    _targetList = _skillRange.CalTargetChars(_hit.transform.root);
                }
                else
                {
                    _skillRange.SetBehaviorValue(_hit.point);
                    _targetList = _skillRange.CalTargetChars(_hit.transform);
                }
                if (_targetList != null && _targetList.Count > 0)
                {
                    HitTarget();
                }
            }
            FxOver();
        }
    }

    /// <summary>
    /// Maps each target's team to a layer (TeamA 17, TeamB 18, any other 19). It then casts from
    /// the effect toward the target's Pelvis joint through that layer and layer 8. Damage is
    /// broadcast only when the first thing hit is on the team layer, so a layer-8 object in between
    /// blocks it. CreateBuff still runs for every target.
    /// </summary>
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
                if (Physics.Raycast(Fx.position, (joint.col.transform.position - Fx.position).normalized, out outHit, 100f, 1 << layer | 1 << 8))
                {
                    if (outHit.transform.gameObject.layer == layer)
                    {
                        // The payload order is damage type, value type, amount, then a flag that
                        // is false when the attacker's controller is a BasicController. Skill type
                        // 2 uses 2, 2 and GetUavHurt times the UAV damage addition, truncated;
                        // e.g. 40 × 1.25 gives 50.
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

    public override void FxOver()
    {
        // Loads the impact effect by name from Resources at the last hit point with a random yaw
        // from -90 to 90. It attaches the hit sound at the player's volume setting when found, and
        // removes the instance after 3 s.
        Object fx = Resources.Load("Prefabs/effect/" + _skillData.hit_effect);
        if (fx != null)
        {
            GameObject temp = Object.Instantiate(fx, _hit.point, Quaternion.identity) as GameObject;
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
        // The flying effect is destroyed here and then Finish runs, so the skill ends on the first
        // raycast hit.
        Object.Destroy(Fx.gameObject);
        Finish();
    }
}
