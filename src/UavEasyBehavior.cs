/*
 * Instant-hit behaviour whose two Init overloads both call Trigger right after base
 * initialisation, so targets are gathered and CheckHit runs as soon as the behaviour is created.
 * HitTarget then plays FxOver. FxInit spawns the visuals. For the "bullet1" effect it fires a
 * pooled bullet from the attacker's fire point toward a jittered point near the target. Otherwise
 * it parents the named effect to the attacker and destroys it after 3 seconds.
 */
using System;
using UnityEngine;
using Photon;
using Fighting;
using Combat.Enum;
using Combat.Controller;
using Combat.SkinMgr.Model;
using Combat.Other;

public class UavEasyBehavior : UavSkillBehaviour {
    private MuzzleFlash muzzle_f;

    #region PublicFunction

    public override void Init(IBaseGameController attacker, object targetId, Uavskilldata skillData, Callback callBack, int triggerManId, bool isTrigger) {
        base.Init(attacker, targetId, skillData, callBack, triggerManId, isTrigger);
        Trigger();
    }
    public override void Init(IBaseGameController atkChar, object targetId, Uavskilldata skill) {
        base.Init(atkChar, targetId, skill);
        Trigger();

    }
    public override void UpdateBehaviour() {

        base.UpdateBehaviour();
        // There is no per-frame work beyond the base update.
        if (!_hasInit || _isOver) {
            return;
        }

    }
    public override void FxInit() {
        base.FxInit();

        // The attacker's fire point comes from a local event; when it is null the bullet spawns at
        // the world origin.
        Transform atkPos = _atkChar.notify.broadcastFun<Transform>((UInt16)LocalEventDefine.Le_ToYungaiAndchi);
        if (_skillData.effect == "bullet1") {
            GameObject go = null;
            BaseBullet bb = null;
            // Aim point is the target position plus one unit up plus jitter of ±0.25 on x and z
            // and -2.5 to 0.25 on y, giving a height from 1.5 below to 1.25 above the target; it
            // is zero when there is no target.
            _point = _targetChar == null ? Vector3.zero : (_targetChar.transform.position + Vector3.up + new Vector3(UnityEngine.Random.Range(-0.25f, 0.25f), UnityEngine.Random.Range(-2.5f, 0.25f), UnityEngine.Random.Range(-0.25f, 0.25f)));
            Vector3 atktrans = atkPos == null ? Vector3.zero : atkPos.position;
            go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "bullet1", atktrans, Quaternion.identity);
            if (go) {
                bb = go.GetComponent<BaseBullet>();
                bb.AddForce(new object[] { _point, null, true });
            }
        }
        else if (_atkChar is BasicController) {
            // Non-bullet effects spawn only when the attacker is a BasicController.
            GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, _skillData.effect, (_atkChar as BasicController).transform.position, Quaternion.identity);
            if (go != null) {
                go.transform.parent = (_atkChar as BasicController).self;
                UnityEngine.GameObject.Destroy(go, 3);
            }
        }
    }
    //触发
    public override void Trigger() {
        base.Trigger();
        if (_skillRange != null) {
            // Targets are gathered around the target character's transform, so _targetChar must be
            // set whenever a skill range exists.
            _targetList = _skillRange.CalTargetChars(_targetChar.transform);
            CheckHit();
        }

    }
    public override void HitTarget() {
        base.HitTarget();
        FxOver();
    }
    public override void FxOver() {
        base.FxOver();
    }

    #endregion
}
