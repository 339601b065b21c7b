/*
 * Runs one UAV skill use, from target lookup through effects to damage and buffs. The
 * three-argument Init takes a target controller ID and builds the skill range. Without a target it
 * reopens the skill button and finishes at once. Everything it needs from the UAV, such as team,
 * fire point, sound source, model position and owner, is queried through the attacker's notify
 * functions, which UavController registers. HitTarget runs only on the owning client: it raycasts
 * to each target, sends damage, then sends buffs to the server. Finish marks the skill over and
 * broadcasts its id so listeners can stop it.
 */
using System.Collections.Generic;
using UnityEngine;
using Broadcast;
using Combat.SkinMgr.Model;
using Combat.Controller;
using Combat.Other;

/// 无人机技能
public class UavSkillBehaviour : UavBehaviourBase
{
    protected long _id;
    protected Uavskilldata _skillData;
    protected IBaseGameController _atkChar;
    protected BasicController _targetChar;
    protected Callback _callBack;
    protected SkillRange _skillRange;
    /// <summary>
    /// When true, the skill was spawned by another skill's trigger, and CreateBuff does not spawn a
    /// further trigger skill.
    /// </summary>
    protected bool _isTrigger;//是否触发器进来的。
    protected int _triggerManId;
    public AttackBehaviorType AttackBehaviorType;
    protected List<BasicController> _targetList;
    protected int _enemyLayer;
    protected RaycastHit _hit;
    protected Vector3 _point;

    public long ID
    {
        get { return _id; }
    }
    public bool IsOver
    {
        get { return _isOver; }
    }


    /// 初始化
    public virtual void Init(IBaseGameController attack, object target, Uavskilldata skill, Callback overCallBack, int triggerManId = 0, bool isTrigger = false)
    {
        _isTrigger = isTrigger;
        _atkChar = attack;
        _skillData = skill;
        // The attacker ID and skill id are ints and add numerically before the millisecond text is
        // appended. For example, ID 3, skill 1005 and 12.345 s give "1008" + "12345", which is
        // 100812345.
        _id = long.Parse(attack.ID + _skillData.id + ((int)(Time.realtimeSinceStartup * 1000)).ToString());

        ParseTarget(target);
        _callBack = overCallBack;
        _triggerManId = triggerManId;

        if (_targetChar != null)
        {
            // Without an explicit trigger owner, the target becomes the reference for the trigger
            // skill spawned later.
            if (_triggerManId == 0)
            {
                _triggerManId = _targetChar.ID;
            }
            //创建范围
            _skillRange = SkillHelper.Instance.CreateSkillRange((SkillRangeType)_skillData.rangeType,
                _skillData.rangeDistance, 0, 0, _atkChar, _targetChar, _skillData.effectTargetType);
        }
        else
        {
            // No valid target: the skill's button is reopened and the behaviour ends without
            // starting effects.
            EventNotify.Broadcastmsg<Combat.UAV.UAVBtnState, int>((ushort)EventIDDefine.UAVSkillBtnState, Combat.UAV.UAVBtnState.Open, _skillData.id);
            Finish();
            return;
        }
        StartBehaviour();
    }

    public virtual void Init(IBaseGameController atkChar, object target, Uavskilldata skill)
    {
        _atkChar = atkChar;
        // This overload takes its id from the current Unix time. It builds no skill range and no
        // end callback, so SetRangeValue cannot be used after it.
        _id = long.Parse(UITools.ToUnixTimeFromNow().ToString());

        ParseTarget(target);
        _skillData = skill;
        if (_targetChar == null || _atkChar == null)
        {
            Finish();
            return;
        }
        StartBehaviour();
    }



    public override void StartBehaviour()
    {
        _hasInit = true;
        FxInit();
    }

    protected int GetLayer()
    {
        FightTeam atkTeam = _atkChar.notify.broadcastFun<FightTeam>(EventHold.GetTeam);
        int layer = 0;
        // TeamA targets the attacker's own side and TeamB the opposing side, each plus UAVs. Any
        // other value yields mask 0. For example, a TeamB attacker with TeamB targeting gets
        // TeamA|Uav.
        if (_skillData.effectTargetType == (int)FightTeamType.TeamA)
        {
            if (atkTeam == FightTeam.TeamA)
            {
                layer = (1 << FightRayLayer.TeamA);
            }
            else if (atkTeam == FightTeam.TeamB)
            {
                layer = (1 << FightRayLayer.TeamB);
            }
            layer |= (1 << FightRayLayer.Uav);
        }
        else if (_skillData.effectTargetType == (int)FightTeamType.TeamB)
        {
            if (atkTeam == FightTeam.TeamA)
            {
                layer = (1 << FightRayLayer.TeamB);
            }
            else if (atkTeam == FightTeam.TeamB)
            {
                layer = (1 << FightRayLayer.TeamA);
            }
            layer |= (1 << FightRayLayer.Uav);
        }
        else if (_skillData.effectTargetType == (int)FightTeamType.BothSides)
        {
            layer = (1 << FightRayLayer.TeamA) | (1 << FightRayLayer.TeamB) | (1 << FightRayLayer.Uav);
        }
        return layer;
    }

    public override void FxInit()
    {
        if (_atkChar == null)
        {
            return;
        }
        _enemyLayer = GetLayer();
        UnityEngine.Object audioClip = Resources.Load("Audios/uavAudio/" + _skillData.sound);
        if (audioClip != null)
        {
            AudioSource source = _atkChar.notify.broadcastFun<AudioSource>(EventHold.GetSkillSource);
            if (source != null)
            {
                source.PlayOneShot(audioClip as AudioClip, SystemSetStaticData.PlayerSetSound);
            }
        }
       
        Transform firePoint = _atkChar.notify.broadcastFun<Transform>(EventHold.GetFirePoint);

        MuzzleFlash muzzFlash = null;
        if (firePoint != null)
        {
            // Prefers an existing MuzzleFlash on a fire-point child whose name contains "muzzle";
            // the first match wins.
            for (int i = 0; i < firePoint.childCount; i++)
            {
                Transform t = firePoint.GetChild(i);
                if (t.name.Contains("muzzle"))
                {
                    MuzzleFlash f = t.gameObject.GetComponent<MuzzleFlash>();
                    if (null != f)
                    {
                        muzzFlash = f;
                        break;
                    }
                }
            }

        }
        if (muzzFlash == null)
        {
            // Fallback flash from the prefab, given a 3-second duration.
            GameObject obj = Object.Instantiate(Resources.Load("Prefabs/muzzle/muzzle1")) as GameObject;
            muzzFlash = obj.GetComponent<MuzzleFlash>();
            muzzFlash.duration = 3f;
        }
        // Skills with no damage show no flash, even if one was found or just created.
        if (muzzFlash != null && _skillData.damageValue != 0)
        {
            muzzFlash.transform.parent = firePoint;
            ExpandTools.Reset(muzzFlash.transform);
            muzzFlash.Show(firePoint, 0);

        }
    }
    public override void UpdateBehaviour()
    {
    }

    public override void Trigger()
    {
    }

    protected virtual void CheckHit()
    {
        if ((_targetList != null) && (_targetList.Count > 0))
        {
            HitTarget();
        }
    }
    public virtual void HitTarget()
    {
        // Despite the names, atkChar is the owning player controller and conChar is the UAV
        // itself, because UavController answers GetBC with itself.
        IBaseGameController atkChar = _atkChar.notify.broadcastFun<IBaseGameController>(EventHold.GetContainerBC);
        IBaseGameController conChar = _atkChar.notify.broadcastFun<IBaseGameController>(EventHold.GetBC);
        // Damage and buffs are applied only by the owner's client, so each hit is sent once.
        if (atkChar.ID != PhotonNetwork.player.ID)
            return;
        Fighting.FightPlayerData fd;
        int eLayer = 0;
        RaycastHit hit;
        foreach (BasicController bc in _targetList)
        {
            fd = Fighting.FightPlayerDataManager.Inst.GetPlayer(bc.ID);
            if (fd.team == FightTeam.TeamA)
            {
                eLayer = FightRayLayer.TeamA;
            }
            else if (fd.team == FightTeam.TeamB)
            {
                eLayer = FightRayLayer.TeamB;
            }
            else
            {
                // Targets belonging to neither team are matched on the UAV layer.
                eLayer = FightRayLayer.Uav;
            }
            if (_skillData.damageValue != 0)
            {
                CombatSkinPersonThird.JointInfo jiPelvis = GTool.GetJoint(bc, "Pelvis");//骨盆

                Vector3 p = _atkChar.notify.broadcastFun<Vector3>(EventHold.GetModelPos);
                // Rays run from the UAV model toward the target's pelvis, up to 100 units, against
                // the target's layer and cover. A hit counts only if the first object struck is on
                // the target's layer, so cover in between blocks the damage.
                if (Physics.Raycast(p,
                    (jiPelvis.col.transform.position - p).normalized, out hit, 100f, (1 << eLayer) | (1 << FightRayLayer.Cover)))
                {
                    if (hit.transform.gameObject.layer == eLayer)
                    {
                        object[] data = new object[(int)EventParamIndex.Max];
                       

                        // Skill type 2 derives damage from the UAV's own fight data scaled by the
                        // global UAV damage bonus; other types use the table's fixed values.
                        if (_skillData.skillType == 2)
                        {
                            data[(int)EventParamIndex.DamageType] = (int)EventParamDamageType.HitPerformance;
                            data[(int)EventParamIndex.DamageAttriType] = (int)EventParamDamageAttriType.GetPerValue;
                            data[(int)EventParamIndex.DamageValue] = (int)(UavBehaviourHelper.Instance.GetUavHurt(((UavController)_atkChar).FightData) * BufferTotalAddition.Instance.Add.UavDamage);
                        }
                        else
                        {
                            data[(int)EventParamIndex.DamageType] = _skillData.damageTypes;
                            data[(int)EventParamIndex.DamageAttriType] = _skillData.damageValueType;
                            data[(int)EventParamIndex.DamageValue] = _skillData.damageValue;
                        }
                        if (conChar is BasicController)
                        {
                            data[(int)EventParamIndex.PlayerType] = false;
                        }
                        else
                        {
                            data[(int)EventParamIndex.PlayerType] = true;
                        }
                        atkChar.notify.broadcast<RaycastHit, object[]>(EventHold.DamageByRaycast, hit, data);
                    }
                }
            }

            // Buffs are sent for each target whether or not the ray hit.
            CreateBuff(bc.ID);
        }
    }

    protected virtual void ParseTarget(object target)
    {
        _targetChar = BasicController.Get((int)target);
    }

    protected virtual void CreateBuff(int enemyId)
    {
        if (!_isTrigger)
        {
            // Non-trigger skills spawn their follow-up trigger skill once per target processed.
            UavBehaviourHelper.Instance.CreaterTrigger(_atkChar, _skillData.triggerSkillId, _triggerManId);
        }
        // Buff ids missing from the buff table are skipped; each found id is sent as [buffId,
        // target ID, true].
        for (int i = 0; i < _skillData.buffid.Length; i++)
        {
            Uavbuffdata uData = XmlsManager.Inst.UavBuffDatas.GetDataByID(_skillData.buffid[i]);
            if (uData != null)
            {
                object[] param = new object[3];
                param[0] = _skillData.buffid[i];
                param[1] = enemyId;
                param[2] = true;
                CustomEventManager.SendToServer(EventID.AddBuff, param);

            }
        }
    }
    public override void FxOver()
    {
        IBaseGameController atkChar = _atkChar.notify.broadcastFun<IBaseGameController>(EventHold.GetContainerBC);
        if (atkChar.ID == PhotonNetwork.player.ID)
        {
            if (_skillData.skillType != 3)
            {
                // Skill type 3 shows no hit effect.
                GameObject endPoint = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, _skillData.hit_effect, _point, Quaternion.identity);
                if (endPoint != null)
                {
                    endPoint.gameObject.SetActive(true);
                    endPoint.transform.position = _targetChar.position + Vector3.up;
                    // Raised 1 unit above the target with a random yaw from -90 to 89, since the
                    // int overload of Random.Range excludes its maximum.
                    endPoint.transform.rotation = Quaternion.Euler(0f, Random.Range(-90, 90), 0f);
                }
            }
        }
        Finish();
    }
    public override void Stop()
    {
        _isOver = true;
    }

    public override void Finish()
    {
        Stop();
        // Listeners identify the behaviour by its id to stop it.
        BroadcastMsg.Instance.Broadcast<long>(BehaviourEvent.StopBehaviour.ToString(), _id);
    }

    public virtual void SetRangeValue(object behaviorToRangeValue)
    {
        // Requires the skill range that only the three-argument Init builds when a target exists.
        _skillRange.SetBehaviorValue(behaviorToRangeValue);

    }
    public virtual void SetRangeValue2(object behaviorToRangeValue2)
    {
        _skillRange.SetBehaviorValue2(behaviorToRangeValue2);
    }

}
