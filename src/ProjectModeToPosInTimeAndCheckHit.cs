/*
 * The same timed flight and optional parabola as ProjectModeToPosInTime, plus a forward raycast
 * each frame. The object faces its direction of travel and casts 1.5 units ahead against layer
 * mask 1280. Any hit ends the projectile through the timer saved in StartAct. If the struck object
 * is on layer 10 and has a BasicController, ON_PROJECT_HIT is broadcast for it first.
 */
using UnityEngine;
using Combat.Controller;
using Logic;

/// <summary>
/// 飞行一定时间并且会进行碰撞检测
/// </summary>
public class ProjectModeToPosInTimeAndCheckHit : ProjectModeBase
{
    private float curvity;
    private float aCurParm;
    private float bCurParm;
    private Vector3 oriPos;
    /// <summary>
    /// Set in StartAct. OnUpdate only reaches it when v is non-zero, and v is also set only in
    /// StartAct.
    /// </summary>
    private EffLifeTimer gEffLifeTimer;

    /// <summary>
    /// 每秒移动向量
    /// </summary>
    private Vector3 v = Vector3.zero;

    public ProjectModeToPosInTimeAndCheckHit(ProjectData projData, string effOnDead, float curvity)
        : base(projData, effOnDead)
    {
        this.curvity = curvity;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();

        if (v != Vector3.zero)
        {
            if (curvity > 0)
            {
                Vector3 v1 = new Vector3(oriPos.x, 0, oriPos.z) - new Vector3(projCtrl.tfSelf.position.x, 0, projCtrl.tfSelf.position.z);
                float dis1 = v1.magnitude;

                float y = aCurParm * Mathf.Pow(dis1, 2) + bCurParm * dis1;
                Vector3 prevPos = projCtrl.tfSelf.position;
                projCtrl.tfSelf.Translate(v * Time.deltaTime, Space.World);
                //修正位置y值
                Vector3 newPos = projCtrl.tfSelf.position;
                newPos.y = oriPos.y + y;
                projCtrl.tfSelf.position = newPos;
                // Looks one displacement further ahead so the object faces along the arc, and the
                // forward raycast follows the curve.
                projCtrl.tfSelf.LookAt(newPos + (newPos - prevPos));
            }
            else
            {
                projCtrl.tfSelf.Translate(v * Time.deltaTime, Space.World);
                projCtrl.tfSelf.LookAt(projData.tarPos);
            }
            RaycastHit hit;
            // Any hit within 1.5 units on this mask ends the projectile, whether or not the object
            // is on layer 10.
            if (Physics.Raycast(projCtrl.tfSelf.position,projCtrl.tfSelf.forward, out hit, 1.5f, 1280))
            {
                if (hit.transform.gameObject.layer == 10)
                {
                    BasicController bc = BasicController.Get(hit.transform);
                    if (bc != null)
                    {
                        ProjectHitInfo projInfo = new ProjectHitInfo(projData.skillId, bc.ID, projData.caster, projData.skillIndexId);
                        EventNotify.Broadcastmsg(EventID.ON_PROJECT_HIT, projInfo);
                    }
                }
                // The broadcast happens first, so the hit is reported before the effect ends.
                gEffLifeTimer.KillAtOnce();
            }
        }
    }

    public override void StartAct()
    {
        base.StartAct();
        oriPos = projCtrl.tfSelf.position;
        // A dur of 0 leaves v zero, which turns off both movement and the raycast.
        if (projData.dur != 0)
        {
            v = (projData.tarPos - projCtrl.tfSelf.position) / projData.dur;
        }

        if (curvity > 0.0f)
        {
            //以爆炸点为原点作为数学坐标系
            Vector2 endVec = new Vector2(projData.tarPos.x, projData.tarPos.z)
                - new Vector2(oriPos.x, oriPos.z);
            float endDis = endVec.magnitude;
            float disy = projData.tarPos.y - oriPos.y;
            // Example: a target 8 units away horizontally and 2 lower, with curvity 1, gives b =
            // (4+2)/8 = 0.75 and a = (-2-6)/64 = -0.125, so y at d = 8 is -2.
            bCurParm = (4 * curvity - disy) / endDis;
            aCurParm = (disy - bCurParm * endDis) / Mathf.Pow(endDis, 2);
        }
        EffLifeTimer life = projCtrl.gobjSelf.GetComponent<EffLifeTimer>();
        if (life == null)
        {
            life = projCtrl.gobjSelf.AddComponent<EffLifeTimer>();
        }
        life.StartLife(projData.dur, true);
        if (life.onEnd == null)
        {
            life.onEnd = OnLifeEnd;
        }
        gEffLifeTimer = life;
    }
}
