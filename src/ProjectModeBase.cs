// The project's base of the projectile modes: what a ProjectMode* subclass overrides and calls.
using UnityEngine;

/// <summary>
/// A projectile's behaviour; projCtrl drives it: StartAct once, then OnUpdate every frame, OnTriggerWithPhy on a
/// trigger hit. OnLifeEnd, set as the EffLifeTimer's onEnd, plays the on-dead effect where the projectile ends.
/// </summary>
public class ProjectModeBase
{
    public ProjectCtrl projCtrl;
    public ProjectData projData;
    protected string effOnDead;

    public ProjectModeBase(ProjectData projData, string effOnDead)
    {
        this.projData = projData;
        this.effOnDead = effOnDead;
    }

    public virtual void StartAct()
    {
    }

    public virtual void OnUpdate()
    {
    }

    public virtual void OnTriggerWithPhy(Collider other)
    {
    }

    public virtual void AnimationUpdate()
    {
    }

    public virtual void AnimationEnd()
    {
    }

    protected virtual void OnLifeEnd()
    {
        if (!string.IsNullOrEmpty(effOnDead) && effOnDead != "0" && projCtrl != null && projCtrl.tfSelf != null)
        {
            EffectManagerForBattle._Instane.AddEffToPosDelay(effOnDead, projCtrl.tfSelf.position, projCtrl.tfSelf.forward, true, 0f);
        }
    }
}
