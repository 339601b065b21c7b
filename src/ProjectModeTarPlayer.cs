/*
 * Two homing projectiles that chase a target player resolved from tarPlayerId.
 * ProjectModeTarPlayer first flies straight for lineflytime. It then slerps toward a point one
 * unit above the target for rotTime, and after that snaps its forward to that point. It moves
 * along its own forward axis at projData.v and hits when its flat XZ distance is within the
 * target's radius plus 0.5. ProjectModeTarPlayerAndHitAll moves directly at the raised point and
 * hits within 0.2 on XZ. Each broadcasts ON_PROJECT_HIT once, stops checking, and kills itself at
 * once through EffLifeTimer on the next update; a missing target also kills it at once.
 */
using UnityEngine;
using Combat.Controller;
using Combat.Data;
using Logic;

/// <summary>
/// 飞道具类技能
/// </summary>
public class ProjectModeTarPlayer : ProjectModeBase
{
    /// <summary>
    /// 技能的目标
    /// </summary>
    private Transform tfTarget;
    /// <summary>
    /// 速度
    /// </summary>
    public float v;

    /// <summary>
    /// 直线飞行时间
    /// </summary>
    public float lineflytime = 0.1f;
    /// <summary>
    /// 转动时间
    /// </summary>
    public float rotTime = 0.2f;
    /// <summary>
    /// 当前直线飞行时间
    /// </summary>
    private float curlineFlyTime;
    /// <summary>
    /// 当前转动时间
    /// </summary>
    private float curRotTime;
    /// <summary>
    /// 直线飞行中
    /// </summary>
    private bool lineflying;
    /// <summary>
    /// 目标方向
    /// </summary>
    private Quaternion quaTar;
    /// <summary>
    /// 插值系数
    /// </summary>
    public float slerp = 9;

    /// <summary>
    /// Flight phase: 0 is straight flight, 1 is turning and 2 is locked on. The value only moves
    /// forward, from 0 to 1 to 2.
    /// </summary>
    private int step;
    /// <summary>
    /// This is cleared after the first hit, so only one hit is broadcast and the following OnUpdate
    /// kills the effect.
    /// </summary>
    private bool isCheckRunning = true;
    /// <summary>
    /// The target's radius, taken once in StartAct; it stays 0 when no target was found, leaving a
    /// hit range of 0.5.
    /// </summary>
    private float checkRadius;
    public ProjectModeTarPlayer(ProjectData projData, string effOnDead)
        : base(projData, effOnDead)
    {
    }

    public override void StartAct()
    {
        base.StartAct();
        BasicController toTarpctrl = BasicController.Get(projData.tarPlayerId);
        if (toTarpctrl != null)
        {
            tfTarget = toTarpctrl.self;
            checkRadius = toTarpctrl.GetRadius();
        }

        // The end callback is hooked even when dur is zero or less; only the countdown depends on
        // dur.
        EffLifeTimer life = GTool.GetOrAddCom<EffLifeTimer>(projCtrl.gobjSelf);
        life.onEnd = OnLifeEnd;
        if (projData.dur > 0.0f)
        {
            life.StartLife(projData.dur, true);
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (tfTarget != null && isCheckRunning)
        {
            Vector3 posTar = tfTarget.position + new Vector3(0, 1, 0);
            Vector3 DirNormal = (posTar - projCtrl.tfSelf.position).normalized;
            // Example with the defaults at 60 fps: about 7 frames of straight flight to pass 0.1
            // seconds, then about 13 frames of slerping to pass 0.2 seconds, after which the
            // heading is set directly each frame.
            if (step == 0)
            {
                curlineFlyTime += Time.deltaTime;
                if (curlineFlyTime > lineflytime)
                {
                    step ++;
                }
            }
            else if (step == 1)
            {
                //rote forward
                quaTar.SetLookRotation(DirNormal);

                // The factor is deltaTime times slerp, for example 0.15 at 60 fps with slerp 9.
                // Each frame closes that fraction of the remaining angle rather than turning at a
                // fixed rate.
                projCtrl.tfSelf.rotation = Quaternion.Slerp(projCtrl.tfSelf.rotation, quaTar, Time.deltaTime * slerp);
                curRotTime += Time.deltaTime;
                if (curRotTime > rotTime)
                {
                    step ++;
                }
            }
            else if (step == 2)
            {
                projCtrl.tfSelf.forward = DirNormal;
            }
            // Movement is along the object's own forward axis in every phase, so phase 0 keeps the
            // heading it was spawned with.
            projCtrl.tfSelf.Translate(0, 0, projData.v * Time.deltaTime, Space.Self);
            CheckCollision();
        }

        // This also runs when no target was resolved, so a projectile without a target is removed
        // on its first update.
        if(tfTarget == null || isCheckRunning == false)
        {
            EffLifeTimer life = GTool.GetOrAddCom<EffLifeTimer>(projCtrl.gobjSelf);
            life.KillAtOnce();
        }
    }

    private void CheckCollision()
    {
        // Heights are dropped so only horizontal distance counts. For example, a target radius of
        // 0.5 gives a hit within 1.0 on XZ.
        Vector3 posTar = new Vector3(tfTarget.position.x,0,tfTarget.position.z);
        Vector3 position = new Vector3(projCtrl.tfSelf.position.x, 0, projCtrl.tfSelf.position.z);
        float distance = Vector3.Distance(posTar, position);
        if(distance <= checkRadius + 0.5f)
        {
            BasicController bctrl = BasicController.Get(tfTarget);
            if (bctrl != null)
            {
                ProjectHitInfo projInfo = new ProjectHitInfo(projData.skillId, bctrl.ID, projData.caster, projData.skillIndexId);
                EventNotify.Broadcastmsg(EventID.ON_PROJECT_HIT, projInfo);
            }
            isCheckRunning = false;
        }
    }

    /// <summary>
    /// Runs the same hit test on animation updates while a target exists and no hit has happened
    /// yet.
    /// </summary>
    public override void AnimationUpdate()
    {
        base.AnimationUpdate();
        if (tfTarget != null && isCheckRunning)
        {
            CheckCollision();
        }
    }

    public override void AnimationEnd()
    {
        base.AnimationEnd();
    }
}





class ProjectModeTarPlayerAndHitAll : ProjectModeBase
{
    /// <summary>
    /// 技能的目标
    /// </summary>
    private Transform tfTarget;

    private bool isCheckRunning = true;
    public ProjectModeTarPlayerAndHitAll(ProjectData projData, string effOnDead)
        : base(projData, effOnDead)
    {
    }

    public override void StartAct()
    {
        base.StartAct();
        BasicController toTarpctrl = BasicController.Get(projData.tarPlayerId);
        if (toTarpctrl != null)
        {
            tfTarget = toTarpctrl.self;
        }
        // With dur zero or less, no timer is started and no end callback is hooked here.
        if (projData.dur > 0.0f)
        {
            EffLifeTimer life = GTool.GetOrAddCom<EffLifeTimer>(projCtrl.gobjSelf);
            life.StartLife(projData.dur, true);
            life.onEnd = OnLifeEnd;
        }
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (tfTarget != null && isCheckRunning)
        {
            Vector3 posTar = tfTarget.position + new Vector3(0, 1, 0);
            // The object faces the target's pivot while it moves toward the point one unit higher,
            // so facing and travel can differ by that height.
            projCtrl.tfSelf.LookAt(tfTarget);
            Vector3 translateVect = projData.v * (posTar - projCtrl.tfSelf.position).normalized * Time.deltaTime;
            projCtrl.tfSelf.Translate(translateVect, Space.World);

            Vector3 posTar2 = new Vector3(posTar.x, 0, posTar.z);
            Vector3 position = new Vector3(projCtrl.tfSelf.position.x, 0, projCtrl.tfSelf.position.z);
            float distance = Vector3.Distance(posTar2, position);
            if (distance <= 0.2f)
            {
                Combat.Controller.BasicController bctrl = Combat.Controller.BasicController.Get(tfTarget);
                if (bctrl != null)
                {
                    ProjectHitInfo projInfo = new ProjectHitInfo(projData.skillId, bctrl.ID, projData.caster, projData.skillIndexId);
                    EventNotify.Broadcastmsg(EventID.ON_PROJECT_HIT, projInfo);
                }
                isCheckRunning = false;
            }
        }

        if (tfTarget == null || isCheckRunning == false)
        {
            EffLifeTimer life = GTool.GetOrAddCom<EffLifeTimer>(projCtrl.gobjSelf);
            life.KillAtOnce();
        }
    }
}
