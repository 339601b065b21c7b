/*
 * Two drone skill behaviours. UavKickLegBehaviour takes a facing direction from the attacker's
 * controller, plays an effect and sound, and for 0.4 s scans players on alternate frames. A player
 * counts as detected when its projected body or calf point falls in a tall central screen
 * rectangle and it lies within range along the view. A ray is then cast through each detected
 * point, and damage is reported for the hit. UavLinkBehaviour chains hits: it takes targets from
 * the skill range, damages those reached by a clear ray, and then links to the nearest unchained
 * player of the victim's team. UpdateBehaviour stretches each link effect and damages the next
 * pending target every 0.1 s until the hit count runs out, after which a timer calls Finish.
 */
using Combat;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Combat.Data;
using Combat.Enum;
using Combat.Other;
using Combat.UAV;
using Fighting;
using CSUI.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
/// <summary>
/// 播报像素战士技能特效，以及技能技能信息
/// </summary>
public class UavKickLegBehaviour : UavSkillBehaviour
{
    /// <summary>
    /// Seconds the scan stays active before the behaviour finishes.
    /// </summary>
    private const float MAX_SHOWTIME = 0.4f;
    private UnityEngine.Object FxObj;
    private Transform Fx;
    private float showtime;
    protected Camera camera;
    protected int updateRateLock;
    protected Rect _atkArea;
    protected bool _atkPause;
    /// <summary>
    /// Player IDs already detected during this cast, so no one is collected twice.
    /// </summary>
    List<int> hasAtkIds;
    /// <summary>
    /// Screen points detected in one CheckRange pass; cleared at the end of every pass.
    /// </summary>
    List<Vector2> screenPoints;
    protected CombatPlayer _player;
    protected Vector3 _dir;
    /// <summary>
    /// Range in thousandths of a unit, so 3000 means 3 units. Init replaces it with
    /// attackBehaviorParam1.
    /// </summary>
    int atkdist = 3000;//技能的距离
    protected List<BasicController> _ids = new List<BasicController>();
    protected int _hitCount;
    private RaycastHit mHit;
    protected float _flyDis;

    public override void Init(IBaseGameController attack, object target, Uavskilldata skill, Callback overCallBack, int triggerManId = 0, bool isTrigger = false)
    {
        _isTrigger = isTrigger;
        _atkChar = attack;
        _skillData = skill;
        // The id is a number built from the attacker ID, the skill id and the milliseconds since
        // startup as text, then parsed as a long.
        _id = long.Parse(_atkChar.ID + _skillData.id + ((int)(Time.realtimeSinceStartup * 1000)).ToString());
        ParseTarget(target);
        _callBack = overCallBack;
        _triggerManId = triggerManId;
        // ParseTarget sets _dir only when the attacker's skin controller is a FightController.
        // Otherwise _dir stays zero and the behaviour finishes immediately.
        if (_dir == Vector3.zero)
        {
            Finish();
            return;
        }
        // The local combat player supplies the team that GetAtkLayer uses to choose the ray mask.
        _player = CombatTool.first.notify.broadcastFun<CombatPlayer>(NotifyTypes.GetCombatPlayer);
        atkdist = skill.attackBehaviorParam1;
        showtime = 0;

        // camera stays unassigned unless the first-person scene camera exists and is enabled;
        // without it CheckRange skips detection.
        if (CombatTool.firstFightCtrl != null && CombatTool.firstFightCtrl.look != null && CombatTool.firstFightCtrl.look.scenecamera != null && CombatTool.firstFightCtrl.look.scenecamera.enabled)
        {
            camera = CombatTool.firstFightCtrl.look.scenecamera;
        }

        _targetList = new List<BasicController>();
        hasAtkIds = new List<int>();
        screenPoints = new List<Vector2>();
        _atkPause = false;
        _atkArea = new Rect();
        // The rectangle covers the central 60% of the width and extends above and below the
        // screen. On a 1920x1080 screen x runs 384..1536 and y runs -540..864.
        float w = 0.6f;
        float m = (1 - w) / 2f;
        _atkArea.x = Screen.width * m;
        _atkArea.y = Screen.height * -0.5F;
        _atkArea.width = Screen.width * w;
        _atkArea.height = Screen.height * 1.3f;
        _skillRange = SkillHelper.Instance.CreateSkillRange((SkillRangeType)_skillData.rangeType, _skillData.rangeDistance, 0, 0, _atkChar, _targetChar, _skillData.effectTargetType);
        StartBehaviour();

        // Listeners are told to show the pixel effect; Finish sends false only if the effect
        // object exists.
        EventNotify.Broadcastmsg<bool>(NotifyEvent.UpdateKickLegPixel, true);
    }

    public override void Init(IBaseGameController atkChar, object target, Uavskilldata skill)
    {
        _atkChar = atkChar;
        // This overload assigns no camera, detection area or callback. CheckRange therefore stops
        // at its camera check and only its 0.4 s timeout takes effect.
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

    protected override void ParseTarget(object target)
    {
        // First-person controllers aim along the scene camera's forward vector; third-person ones
        // aim along the body animation's forward transform.
        IBaseGameController target1 = _atkChar.notify.broadcastFun<IBaseGameController>(NotifyTypes.SkinController);
        FightController fightCtrl = target1 as FightController;
        if (fightCtrl != null)
        {
            if (fightCtrl.ctrlMode == CtrlMode.First)
            {
                _dir = fightCtrl.look.scenecamera.transform.forward;
            }
            else
            {
                MonoBehaviour ctrlSkin = fightCtrl.notify.broadcastFun<UnityEngine.MonoBehaviour>(NotifyTypes.GetCtrlSkin);
                Combat.SkinMgr.Model.CombatSkinPersonThird skin_third = ctrlSkin as Combat.SkinMgr.Model.CombatSkinPersonThird;
                _dir = skin_third.bodyAnim.forward.forward;
            }
        }
    }

    /// <summary>
    /// 像素战士技能特效
    /// </summary>
    public override void FxInit()
    {
        // The effect is attached to the parent of the controller's skin transform, at its local
        // origin, on layer 9. Without a FightController skin the behaviour finishes without an
        // effect.
        Transform w = null;
        IBaseGameController target = _atkChar.notify.broadcastFun<IBaseGameController>(NotifyTypes.SkinController);
        FightController fightCtrl = target as FightController;
        if (fightCtrl != null)
        {
            MonoBehaviour ctrlSkin = fightCtrl.notify.broadcastFun<UnityEngine.MonoBehaviour>(NotifyTypes.GetCtrlSkin);
            w = ctrlSkin.transform.parent;
        }
        if (w == null)
        {
            Finish();
            return;
        }
        string fx = _skillData.effect;
        UnityEngine.Object obj = Resources.Load("Prefabs/effect/" + fx);
        if (obj != null)
        {
            GameObject pObj = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
            Fx = pObj.transform;
            if (pObj != null)
            {
                pObj.gameObject.SetActive(true);
                pObj.transform.parent = w;
                pObj.transform.localPosition = Vector3.zero;
                pObj.transform.localEulerAngles = Vector3.zero;
                GameUtility.ChangeChildLayer(pObj.transform, 9);
            }
        }
        UnityEngine.Object sound = Resources.Load("Audios/uavAudio/" + _skillData.sound);
        if (sound != null)
        {
            AudioSource audioSource = _atkChar.notify.broadcastFun<AudioSource>(NotifyTypes.SkinPlayAudio);
            if (audioSource != null)
            {
                audioSource.PlayOneShot(sound as UnityEngine.AudioClip, SystemSetStaticData.PlayerSetSound);
            }
        }
    }

    public override void Finish()
    {
        // The effect is destroyed and the pixel display switched off only if the effect prefab was
        // loaded.
        if (Fx != null)
        {
            UnityEngine.Object.Destroy(Fx.gameObject);
            EventNotify.Broadcastmsg<bool>(NotifyEvent.UpdateKickLegPixel, false);
        }
        base.Finish();
    }

    public override void UpdateBehaviour()
    {
        CheckRange();
    }
    private void CheckRange()
    {
        if (_atkPause)
        {
            return;
        }

        // Once showtime passes 0.4 s, Finish runs and later calls return early; the rest of this
        // pass still runs.
        showtime += Time.deltaTime;

        if (showtime > MAX_SHOWTIME)
        {
            Finish();
            _atkPause = true;
        }

        //检测敌人是否在准星容器内
        List<BasicController> tars = BasicController.allPlayer;

        // The counter goes 1 (scan), 2 (reset to 0 and skip), 1 again, so detection runs on every
        // other call.
        updateRateLock++;

        if (updateRateLock % 2 == 0)
        {
            updateRateLock = 0;
            return;
        }
        if (camera == null)
        {
            return;
        }
        Vector2 v2 = new Vector2(camera.transform.position.x, camera.transform.position.z);

        float atkMeter = atkdist * 0.001f;
        for (int i = 0, len = tars.Count; i < len; i++)
        {
            BasicController bc = tars[i];
            // The local player and players already detected in this cast are skipped.
            if (bc.ID == PhotonNetwork.player.ID || hasAtkIds.Contains(bc.ID))
                continue;

            //如果是巡航怪则特殊处理
            if (bc.isRaidMon)
            {
                // For a raid monster, the point atkMeter ahead of the camera must be at or above
                // its SkinRoot and within its radius horizontally.
                Vector3 camPos = camera.transform.position + camera.transform.forward * atkMeter;
                Transform attach = bc.transform.Find("LookCamera/SkinRoot");
                if (camPos.y >= attach.transform.position.y)
                {
                    Vector2 v2Pos = new Vector2(camPos.x, camPos.z);
                    Vector2 v2_to = new Vector2(bc.transform.position.x, bc.transform.position.z);
                    if (Vector2.Distance(v2Pos, v2_to) <= bc.GetRadius())
                    {
                        hasAtkIds.Add(bc.ID);
                        screenPoints.Add(camera.WorldToScreenPoint(camPos));

                    }
                }
                continue;
            }

            MonoBehaviour charCtrl = bc.notify.broadcastFun<MonoBehaviour>(NotifyTypes.GetCtrlSkin);

            // Third-person skins use the Spine2 and R Calf aim points, and the loop stops once
            // both are found. Without a skin, a point 1.4 units above the player is used and
            // footPos stays zero.
            Vector3 screenPos = Vector3.zero;
            Vector3 footPos = Vector3.zero;
            if (charCtrl != null)
            {
                Combat.SkinMgr.Model.CombatSkinPersonThird skin_third = charCtrl as Combat.SkinMgr.Model.CombatSkinPersonThird;
                List<Transform> vecAim = skin_third.aim.points;
                for (int po = 0; po < vecAim.Count; po++)
                {
                    if (vecAim[po].name.Contains("Spine2"))
                    {
                        screenPos = camera.WorldToScreenPoint(vecAim[po].position);
                    }
                    if (vecAim[po].name.Contains("R Calf"))
                    {
                        footPos = camera.WorldToScreenPoint(vecAim[po].position);
                    }
                    if (screenPos != Vector3.zero && footPos != Vector3.zero)
                    {
                        break;
                    }
                }
            }
            else
            {
                screenPos = camera.WorldToScreenPoint(bc.self.position + 1.4f * UnityEngine.Vector3.up);
            }
            // A screen z below 0.1 means the point is behind the camera or almost at it, so the
            // player is ignored.
            if (screenPos.z < 0.1f)
            {
                continue;
            }
            // The body or calf point must be inside the rectangle, and the player must also lie
            // within range along the view.
            if (ContanierXY(screenPos) || ContanierXY(footPos))
            {
                if (ContainerZ(bc))
                {
                    hasAtkIds.Add(bc.ID);
                    screenPoints.Add(screenPos);
                }
            }
        }
        if (screenPoints.Count > 0)
        {//如果检测到有敌方英雄在检测区域内
            for (int z = 0; z < screenPoints.Count; z++)
            {
                int mask = GetAtkLayer();
                /* 射线方向为屏幕中心的向量 */
                Ray ray = camera.ScreenPointToRay(new Vector2(screenPoints[z].x, Screen.height / 2));
                Transform hitTran;
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, atkMeter, mask))
                {
                    hitTran = hit.transform;
                    BasicController bc = hitTran.root.GetComponent<BasicController>();
                    if (bc != null)
                    {
                        _targetList.Add(bc);
                    }
                    // _targetList grows across rays. Once it holds a controller, every later ray
                    // that hits something in the mask also reports its own hit through HitTarget.
                    if (_targetList != null && _targetList.Count > 0)
                    {
                        mHit = hit;
                        HitTarget();
                        FxOver();
                    }
                }
            }
        }
        screenPoints.Clear();

    }
    public virtual int GetAtkLayer()
    {
        // Team None targets layer 19, TeamA targets 18, and any other team targets 17. Layer 8 is
        // in every mask, so a ray that reaches it first stops there.
        if (_player.team == FightTeam.None)
        {
            return 1 << 19 | 1 << 8;
        }
        else if (_player.team == FightTeam.TeamA)
        {
            return 1 << 18 | 1 << 8;
        }
        else
        {
            return 1 << 17 | 1 << 8;
        }
    }

    //判断是否在检测Vector矩形中
    protected bool ContanierXY(Vector3 vector)
    {
        // The bounds are inclusive on all four sides.
        if (_atkArea.x <= vector.x && vector.x <= _atkArea.xMax
            && _atkArea.y <= vector.y && vector.y <= _atkArea.yMax)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the horizontal view direction is used, so the projection gives the horizontal distance
    /// to the enemy along the view. With atkdist 3000, an enemy 2.5 units ahead passes and one 3.5
    /// units ahead fails.
    /// </summary>
    protected bool ContainerZ(BasicController bc)//判断是否在圆柱体内
    {
        Vector3 up = bc.transform.position;//敌人的位置
        Vector3 forward = camera.transform.rotation * Vector3.forward;//人物视线方向向量

        forward = new Vector3(forward.x, 0, forward.z);
        Vector3 vP = new Vector3(camera.transform.position.x, camera.transform.position.y, camera.transform.position.z);//屏幕中心向量
        up = new Vector3(up.x, 0, up.z);
        Vector3 projectVector = Vector3.Project(vP - up, forward);//(vP-up)在(forward)方向上的投影

        float atkMeter = atkdist * 0.001f;
        if (atkMeter > projectVector.magnitude)
        {
            return true;
        }
        return false;
    }

    public override void HitTarget()
    {
        IBaseGameController attack = _atkChar.notify.broadcastFun<IBaseGameController>(NotifyTypes.SkinController);
        // Only the local attacker sends damage. The payload holds the damage type, value type,
        // value, false and the kick-leg death type.
        if (attack.ID != PhotonNetwork.player.ID) return;

        attack.notify.broadcast<RaycastHit, object[]>(NotifyTypes.UavDamage, mHit, new object[] { _skillData.damageTypes, _skillData.damageValueType, _skillData.damageValue, false, DeadType.KICKLEGSKILL });
    }

    public override void FxOver()
    {
        // Plays the hit sound through the attacker's audio source at the player's sound volume.
        UnityEngine.Object sound = Resources.Load("Audios/uavAudio/" + _skillData.soundhit);
        if (sound != null)
        {
            AudioSource audioSource = _atkChar.notify.broadcastFun<AudioSource>(NotifyTypes.SkinPlayAudio);
            if (audioSource != null)
            {
                audioSource.PlayOneShot(sound as UnityEngine.AudioClip, SystemSetStaticData.PlayerSetSound);
            }
        }
    }
}

public class UavLinkBehaviour : UavSkillBehaviour
{
    /// <summary>
    /// One chain segment: an effect placed on CurTarget that points at NextTarget. IsHit becomes
    /// true once NextTarget has been damaged.
    /// </summary>
    public class LinkData
    {
        public BasicController CurTarget;
        public BasicController NextTarget;
        public GameObject Fx;
        public bool IsHit;
    }

    private BasicController _curTarget;
    private BasicController _nextTarget;
    /// <summary>
    /// Controllers already in the chain; GetNearestByTeam skips them.
    /// </summary>
    private List<BasicController> _targets = new List<BasicController>();
    private List<LinkData> _fxs = new List<LinkData>();
    /// <summary>
    /// Seconds between successive chain hits; _nextTime is shared by all segments.
    /// </summary>
    private float _cd = 0.1f;
    /// <summary>
    /// Chain hits left, from attackBehaviorParam1, decremented once per confirmed hit in HitTarget.
    /// </summary>
    private int _hitCount;
    private int _curIndex;
    private float _nextTime;

    public override void Init(IBaseGameController attacker, object targetId, Uavskilldata skillData, Callback callBack, int triggerManId, bool isTrigger)
    {
        base.Init(attacker, targetId, skillData, callBack, triggerManId, isTrigger);
        // The hit count is read before Trigger gathers and processes the first targets.
        _hitCount = _skillData.attackBehaviorParam1;
        Trigger();
    }

    public override void Init(IBaseGameController atkChar, object targetId, Uavskilldata skill)
    {
        base.Init(atkChar, targetId, skill);
        // This overload builds the skill range itself so that Trigger has a range to query.
        _skillRange = SkillHelper.Instance.CreateSkillRange((SkillRangeType)_skillData.rangeType, _skillData.rangeDistance, 0, 0, _atkChar, _targetChar, _skillData.effectTargetType);
        _hitCount = _skillData.attackBehaviorParam1;
        Trigger();
    }

    public override void FxInit()
    {
        if (_atkChar == null)
        {
            return;
        }
        _enemyLayer = GetLayer();
        UnityEngine.Object sound = Resources.Load("Audios/uavAudio/" + _skillData.sound);
        if (sound != null)
        {
            AudioSource audioSource = _atkChar.notify.broadcastFun<AudioSource>(NotifyTypes.SkinPlayAudio);
            if (audioSource != null)
            {
                audioSource.PlayOneShot(sound as AudioClip, SystemSetStaticData.PlayerSetSound);
            }
        }
    }

    private void CreateLinkFx(LinkData data)
    {
        if (_curTarget != null)
        {
            Vector3 pos = _curTarget.notify.broadcastFun<Vector3>(NotifyTypes.GetPosition);
            // The effect sits at the current target and is parented to it. Its particle
            // lengthScale starts at 0 so nothing stretches toward the next target until that
            // segment is hit.
            GameObject pObj = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, _skillData.effect, pos, Quaternion.identity);
            data.Fx = pObj;
            pObj.transform.parent = _curTarget.self;
            pObj.transform.localScale = Vector3.one;
            ParticleSystemRenderer[] renders = pObj.GetComponentsInChildren<ParticleSystemRenderer>();
            for (int i = 0; i < renders.Length; i++)
            {
                renders[i].lengthScale = 0;
            }
        }
    }

    public override void UpdateBehaviour()
    {
        base.UpdateBehaviour();

        if (!_hasInit || _isOver)
        {
            return;
        }

        // A hit segment is re-aimed every frame and its length is set to twice the distance
        // between the two targets (4 units apart gives 8). An unhit segment waits for _nextTime,
        // so at most one pending target is struck per 0.1 s.
        for (int i = 0; i < _fxs.Count; i++)
        {
            LinkData data = _fxs[i];
            if (data.IsHit)
            {
                if (data.NextTarget != null)
                {
                    Vector3 pos = data.NextTarget.notify.broadcastFun<Vector3>(NotifyTypes.GetPosition);
                    data.Fx.transform.LookAt(pos);
                }
                else
                {
                    continue;
                }
                ParticleSystemRenderer[] renders = data.Fx.GetComponentsInChildren<ParticleSystemRenderer>();
                ParticleSystem[] pars = data.Fx.GetComponentsInChildren<ParticleSystem>();
                for (int j = 0; j < pars.Length; j++)
                {
                    pars[j].Play();
                }
                for (int j = 0; j < renders.Length; j++)
                {
                    renders[j].lengthScale = Vector3.Distance(data.NextTarget.self.position, data.CurTarget.self.position) * 2;
                }
            }
            else
            {
                if (Time.time > _nextTime)
                {
                    _nextTime = Time.time + _cd;
                    data.IsHit = true;
                    // HitTarget is reused with a list holding only this segment's next target,
                    // which may in turn extend the chain.
                    _targetList.Clear();
                    _targetList.Add(data.NextTarget);
                    HitTarget();
                }
            }
        }
    }

    public override void Trigger()
    {
        base.Trigger();
        if (_skillRange != null)
        {
            // The first targets are those the skill range finds around the target character.
            _targetList = _skillRange.CalTargetChars(_targetChar.transform);
            CheckHit();
        }
    }

    public override void HitTarget()
    {
        IBaseGameController attack = _atkChar.notify.broadcastFun<IBaseGameController>(NotifyTypes.SkinController);
        // This value only decides the fourth damage field: false when it is a BasicController and
        // true otherwise.
        IBaseGameController target = _atkChar.notify.broadcastFun<IBaseGameController>(NotifyTypes.GetNextTarget);
        foreach (BasicController bc in _targetList)
        {
            FightPlayerData pData = FightPlayerDataManager.Inst.GetPlayer(bc.ID);
            int layer = 0;
            // The victim's layer is 17 for TeamA, 18 for TeamB and 19 otherwise. First-person
            // controllers use layer 10 instead.
            if (pData.team == FightTeam.TeamA)
            {
                layer = 17;
            }
            else if (pData.team == FightTeam.TeamB)
            {
                layer = 18;
            }
            else
            {
                layer = 19;
            }

            if (bc is FightController && (bc as FightController).ctrlMode == CtrlMode.First)
            {
                layer = 10;
            }

            // With a damage value of 0, no ray, damage or chaining happens; only the buff below is
            // applied.
            if (_skillData.damageValue != 0)
            {
                Combat.SkinMgr.Model.CombatSkinPersonThird.JointInfo joint = GTool.GetJoint(bc, "Pelvis");

                Vector3 to = Vector3.zero;
                if (joint == null)
                {
                    to = bc.notify.broadcastFun<Vector3>(NotifyTypes.GetPosition);
                }
                else
                {
                    to = joint.col.transform.position;
                }
                Vector3 from = _atkChar.notify.broadcastFun<Vector3>(NotifyTypes.GetPosition);
                RaycastHit hit;

                // A 100-unit ray aims at the Pelvis joint, or at the position if there is none.
                // Damage and chaining need the first hit to be on the victim's layer; a layer 8
                // hit starts the end timer instead.
                if (Physics.Raycast(from, (to - from).normalized, out hit, 100, 1 << layer | 1 << 8))
                {
                    if (hit.transform.gameObject.layer == layer)
                    {
                        _point = hit.point;
                        _hitCount--;
                        object[] damage = new object[4];
                        if (_skillData.skillType == 2)
                        {
                            damage[0] = 2;
                            damage[1] = 2;
                            // For example, a drone hurt value of 100 with a UavDamage multiplier
                            // of 1.2 gives 120, truncated to an int.
                            damage[2] = (int)(UavBehaviourHelper.Instance.GetUavHurt((_atkChar as UavController).FightData) * BufferTotalAddition.Instance.Add.UavDamage);
                        }
                        else
                        {
                            damage[0] = _skillData.damageTypes;
                            damage[1] = _skillData.damageValueType;
                            damage[2] = _skillData.damageValue;
                        }
                        if (target is BasicController)
                        {
                            damage[3] = false;
                        }
                        else
                        {
                            damage[3] = true;
                        }
                        // Other clients still count the hit and continue the chain, but only the
                        // attacker's client reports damage.
                        if (attack.ID == PhotonNetwork.player.ID)
                        {
                            attack.notify.broadcast<RaycastHit, object[]>(NotifyTypes.UavDamage, hit, damage);
                        }
                        FxOver();
                        FindNextTarget(bc);
                    }
                    else
                    {
                        TimerStart();
                    }
                }

            }
            // The buff is applied to every target in the list, whether or not the ray hit it.
            CreateBuff(bc.ID);
        }
    }

    private void FindNextTarget(BasicController enemy)
    {
        // When no hits remain, or no next target exists, the chain ends through the timer rather
        // than at once.
        if (_hitCount <= 0)
        {
            TimerStart();
            return;
        }
        if (!_targets.Contains(enemy))
        {
            _targets.Add(enemy);
        }
        _curTarget = enemy;
        FightPlayerData pData = FightPlayerDataManager.Inst.GetPlayer(enemy.ID);
        // The next link is searched for on the same team as the current victim.
        BasicController next = GetNearestByTeam(_curTarget, pData.team);
        if (next == null)
        {
            TimerStart();
            return;
        }
        LinkData data = new LinkData();
        data.CurTarget = _curTarget;
        data.NextTarget = next;
        CreateLinkFx(data);
        _nextTarget = next;
        _fxs.Add(data);
    }

    private void TimerStart()
    {
        // The timer has lifeTime 500 and calls Finish when it runs out.
        var timer = new TimerSystem.Timer();
        timer.lifeTime = 500;
        timer.callback = new Callback(Finish);
        TimerSystem.Inst.AddTimer(timer);
    }

    public override void FxOver()
    {
        IBaseGameController attack = _atkChar.notify.broadcastFun<IBaseGameController>(NotifyTypes.SkinController);
        // The hit effect appears only on the attacker's client and never for skillType 3. It gets
        // a random yaw and is destroyed after 3 s.
        if (attack.ID == PhotonNetwork.player.ID && _skillData.skillType != 3)
        {
            GameObject pObj = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, _skillData.hit_effect, _point, Quaternion.identity);
            if (pObj != null)
            {
                pObj.gameObject.SetActive(true);
                pObj.transform.position = _point;
                pObj.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(-90, 90), 0);
                UnityEngine.Object.Destroy(pObj, 3f);
            }
        }
    }

    public override void Finish()
    {
        // Destroys every segment effect before the base cleanup.
        for (int i = 0; i < _fxs.Count; i++)
        {
            UnityEngine.Object.Destroy(_fxs[i].Fx.gameObject);
        }

        base.Finish();
    }

    private BasicController GetNearestByTeam(IBaseGameController attacker, FightTeam team = FightTeam.None)
    {
        BasicController nearest = null;
        // The attacker passed in is the current chain target, and the controller it reports as its
        // next target is excluded from the search.
        IBaseGameController attack = attacker.notify.broadcastFun<IBaseGameController>(NotifyTypes.GetNextTarget);
        if (attacker == null)
        {
            return null;
        }
        Dictionary<int, FightPlayerData> pDatas = FightPlayerDataManager.Inst.AllPlayer;
        RaycastHit rch = new RaycastHit();
        float dis = 0;
        // The search starts at attackBehaviorParam2. Each accepted candidate lowers the limit, so
        // the closest one wins; with param2 8, only players under 8 units qualify.
        float min = _skillData.attackBehaviorParam2;
        int layer = 0;
        if (team == FightTeam.TeamA)
        {
            layer = 17;
        }
        else if (team == FightTeam.TeamB)
        {
            layer = 18;
        }
        else
        {
            // Any other team uses layer 19, matching the victim layer chosen in HitTarget.
            layer = 19;
        }
        foreach (FightPlayerData p in pDatas.Values)
        {
            if (p == null || p.isDead)
            {
                continue;
            }
            if (p.team != team)
            {
                continue;
            }
            BasicController bc = BasicController.Get(p.ownerID);
            if (bc == null || attacker == null || p.ownerID == attack.ID || !bc.EnableAttacked() || _targets.Contains(bc))
            {
                continue;
            }
            // The distance is measured from the current target to one unit above each candidate's
            // position.
            dis = Vector3.Distance(attacker.notify.broadcastFun<Vector3>(NotifyTypes.GetPosition), bc.transform.position + UnityEngine.Vector3.up);
            if (dis < min)
            {
                Vector3 to = Vector3.zero;
                if (bc is RaidMonController)
                {
                    Combat.SkinMgr.Model.CombatSkinPersonThird.JointInfo joint = GTool.GetJoint(bc, "Pelvis");
                    if (joint != null)
                    {
                        to = joint.col.transform.position;
                    }
                }
                else
                {
                    to = bc.transform.position + UnityEngine.Vector3.up;
                }
                bool isHit = false;
                if (layer == -2)
                {
                    isHit = Physics.Linecast(attacker.notify.broadcastFun<Vector3>(NotifyTypes.GetPosition), to, out rch, 1 << 8);
                }
                else
                {
                    isHit = Physics.Linecast(attacker.notify.broadcastFun<Vector3>(NotifyTypes.GetPosition), to, out rch, 1 << layer | 1 << 8);
                }
                // The linecast must end on the team's layer; a layer 8 hit, or no hit, rejects the
                // candidate.
                if (isHit && rch.transform.gameObject.layer == layer)
                {
                    min = dis;
                    nearest = bc;
                }
            }
        }
        return nearest;
    }
}
