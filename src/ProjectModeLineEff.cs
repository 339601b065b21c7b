/*
 * A beam effect drawn from this object toward a target player. StartAct resolves the target's
 * transform once from tarPlayerId, starts a life timer if dur is positive, and caches the first
 * child ParticleSystemRenderer. Each OnUpdate then aims the object at a point one unit above the
 * target and sets the renderer's lengthScale from the distance, so the particles cover the gap.
 */
using UnityEngine;
using Fighting;
using Combat.Controller;
using Combat.Data;

/// <summary>
/// 飞道具类技能(连线特效)
/// </summary>
public class ProjectModeLineEff : ProjectModeBase
{
    /// <summary>
    /// 技能的目标
    /// </summary>
    private Transform tfTarget;
    /// <summary>
    /// eff 的渲染组件
    /// </summary>
    private ParticleSystemRenderer partSysRender;

    public ProjectModeLineEff(ProjectData projData, string effOnDead)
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

        // With dur zero or less, no timer is started or hooked here, so the beam lasts until
        // something else ends it.
        if (projData.dur > 0.0f)
        {
            EffLifeTimer life = GTool.GetOrAddCom<EffLifeTimer>(projCtrl.gobjSelf);
            life.StartLife(projData.dur, true);
            life.onEnd = OnLifeEnd;
        }
        partSysRender = projCtrl.gobjSelf.GetComponentInChildren<ParticleSystemRenderer>();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
        if (tfTarget != null && tfTarget.gameObject.activeInHierarchy)
        {
            Vector3 posTar = tfTarget.position + new Vector3(0, 1, 0);
            projCtrl.tfSelf.LookAt(posTar);
            if (partSysRender != null)
            {
                float dis = Vector3.Distance(posTar, projCtrl.tfSelf.position);
                // The scale is negated. For example, a target 5 units away gives a lengthScale of
                // -5.
                partSysRender.lengthScale = -1*dis;
            }
        }
    }
}
