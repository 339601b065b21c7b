/*
 * Moves a projectile from where it starts to projData.tarPos over projData.dur seconds at a
 * constant world velocity, optionally along a parabola. StartAct records the start, works out the
 * per-second velocity and, when curvity is positive, the parabola coefficients. OnUpdate then
 * moves by that velocity and replaces the height with one computed from the horizontal distance
 * travelled. An EffLifeTimer runs for dur and calls OnLifeEnd unless a callback was already set.
 */
using UnityEngine;


/// <summary>
/// 飞道具类技能
/// </summary>
public class ProjectModeToPosInTime : ProjectModeBase
{

    private float curvity;
    private float aCurParm;
    private float bCurParm;
    private Vector3 oriPos;

    /// <summary>
    /// 每秒移动向量
    /// </summary>
    private Vector3 v = Vector3.zero;

    public ProjectModeToPosInTime(ProjectData projData, string effOnDead, float curvity)
        : base(projData, effOnDead)
    {
        this.curvity = curvity;
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        projCtrl.tfSelf.LookAt(projData.tarPos);
        if (v != Vector3.zero)
        {
            if (curvity > 0)
            {
                Vector3 v1 = new Vector3(oriPos.x, 0, oriPos.z) - new Vector3(projCtrl.tfSelf.position.x, 0, projCtrl.tfSelf.position.z);
                float dis1 = v1.magnitude;

                
                // The height uses the distance measured before this frame's move, so it trails the
                // horizontal position by one step.
                float y = aCurParm * Mathf.Pow(dis1, 2) + bCurParm * dis1;
                projCtrl.tfSelf.Translate(v * Time.deltaTime, Space.World);
                //修正位置y值
                Vector3 newPos = projCtrl.tfSelf.position;
                newPos.y = oriPos.y + y;
                projCtrl.tfSelf.position = newPos;
            }
            else
            {
                projCtrl.tfSelf.Translate(v * Time.deltaTime, Space.World);
            }
        }
    }

    public override void StartAct()
    {
        base.StartAct();
        oriPos = projCtrl.tfSelf.position;
        // With dur of 0, v stays zero and OnUpdate never moves the object.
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
            // These make y = a·d² + b·d equal 0 at d = 0 and disy at d = endDis. For example,
            // endDis 10, disy 0 and curvity 1 give b = 0.4 and a = -0.04, which peaks at 1 when d
            // = 5.
            bCurParm = (4 * curvity  - disy) / endDis;
            aCurParm = (disy - bCurParm * endDis) / Mathf.Pow(endDis, 2);
        }
        EffLifeTimer life = projCtrl.gobjSelf.GetComponent<EffLifeTimer>();
        if (life == null)
        {
            life = projCtrl.gobjSelf.AddComponent<EffLifeTimer>();
        }
        life.StartLife(projData.dur, true);
        // An existing onEnd is kept, so a timer already on the object keeps its earlier callback.
        if (life.onEnd == null)
        {
            life.onEnd = OnLifeEnd;
        }
    }

}
