/*
 * Shows a particle effect fixed to the attacker's shoot position while an invisible "VirtualBall"
 * transform travels toward a jittered point on the target and does the hit detection. FxInit
 * parents the pooled effect to the shoot position, creates the ball and aims both. UpdateBehaviour
 * shrinks the particle renderer's length scale and moves the ball each frame; on a raycast hit the
 * owning client resolves targets for the base HitTarget. FxOver plays the impact effect and sound,
 * removes the effect after 3 s and the ball at once, then calls Finish.
 */
using UnityEngine;
using Combat.Controller;
using Combat.SkinMgr.Model;

/// <summary>
/// 随机发射
/// </summary>
public class UavFixedLastBehaviour : UavSkillBehaviour
{
    private Object FxObj;
    private Transform Fx;
    protected Vector3 _dir;
    protected Transform Ball;
    private ParticleSystemRenderer FxRender;
    public override void FxInit()
    {
        base.FxInit();
        if (_enemyLayer == -1)
        {
            Object.Destroy(Fx.gameObject);
        }
        var attackPos = _atkChar.notify.broadcastFun<Transform>(P.k214_GetWorldShootPos);
        Fx = Pool.Inst.
            Instantiatego(Pool.PrefabType.EFFECT, 
                          _skillData.effect, 
                          attackPos.position, 
                          Quaternion.identity).transform;
        // Parenting keeps the effect attached to the shooter as it moves, while the ball flies on
        // its own.
        Fx.transform.parent = attackPos;
        // The ball is an empty GameObject owned by this behaviour and destroyed in FxOver.
        Ball = new GameObject("VirtualBall").transform;
        Ball.position = attackPos.position;
        if (Fx != null)
        {
            // The first particle renderer found under the effect is the one whose length scale
            // UpdateBehaviour reduces.
            FxRender = Fx.GetComponentInChildren<ParticleSystemRenderer>();
        }
        if (PhotonTool.lastRoomData.gameMode == "Mpe")
        {
            object obj = _targetChar.notify.broadcastFun<MonoBehaviour>(P.k21_GetFigher);
            if (obj is CombatSkinPersonThird)
            {
                CombatSkinPersonThird third = obj as CombatSkinPersonThird;
                for (int i = 0; i < third.joints.Length; i++)
                {
                    CombatSkinPersonThird.JointInfo j = third.joints[i];
                    if (j != null && j.name.Contains("Pelvis"))
                    {
                        // Jitter here is ±0.25 per axis around the Pelvis joint.
                        Vector3 p = j.col.transform.position + new Vector3(Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f));
                        Fx.LookAt(p);
                        Ball.LookAt(p);
                        _dir = (p - attackPos.position).normalized;
                        break;
                    }
                }
            }
        }
        else
        {
            Vector3 p = _targetChar.transform.position + Vector3.up + new Vector3(Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f), Random.Range(-0.25f, 0.25f));
            Fx.LookAt(p);
            Ball.LookAt(p);
            _dir = (p - attackPos.position).normalized;
        }
    }
    public override void UpdateBehaviour()
    {
        if (!_hasInit || _isOver)
        {
            return;
        }
        // Length scale drops by attackBehaviorParam1 × 0.001 per frame, independent of frame time;
        // e.g. a value of 20 lowers it by 0.02 each frame.
        FxRender.lengthScale -= _skillData.attackBehaviorParam1 * 0.001f;
        Ball.position += _dir * _skillData.attackBehaviorParam1 * Time.deltaTime;
        var gc = _atkChar.notify.broadcastFun<IBaseGameController>(P.k11_GetGameController);
        // Here _enemyLayer is used as a layer index and shifted into a mask bit, alongside layer
        // 8.
        if (Physics.Raycast(new Ray(Ball.position, _dir), out _hit, 1f, 1 << _enemyLayer | 1 << 8))
        {
            if (_skillRange != null && gc.ID == PhotonNetwork.player.ID)
            {
                _skillRange.SetBehaviorValue(_hit.point);
                _targetList = _skillRange.CalTargetChars(_hit.transform);
                if (_targetList != null && _targetList.Count > 0)
                {
                    HitTarget();
                }
            }
            // Any hit ends the skill, whether or not targets were found.
            FxOver();
        }
    }
    /// <summary>
    /// Left empty, so triggering this behaviour does nothing.
    /// </summary>
    public override void Trigger()
    {
    }
    public override void FxOver()
    {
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
        Object.Destroy(Fx.gameObject, 3f);
        Object.Destroy(Ball.gameObject);
        Finish();
    }
}
