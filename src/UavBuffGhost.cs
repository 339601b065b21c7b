/*
 * Buff that gives the target an afterimage trail through a GhostSkill. SetContainer collects every
 * renderer and particle system under the two objects returned by the container's notify broadcasts
 * and hands them to the ghost. UpdateBehaviour only ticks the ghost, and Finish stops the ghost
 * after the base cleanup.
 */
using UnityEngine;
using Combat;
using Combat.Controller;
using System.Collections.Generic;

/// <summary>
/// 重影拖尾特效
/// </summary>
public class UavBuffGhost : UavBuffBase
{
    GhostSkill ghost = new GhostSkill();

    public UavBuffGhost()
        : base()
    {

    }

    public override void Init(int id, Uavbuffdata buff, object obj, bool isMonster = false)
    {
        base.Init(id, buff, obj, isMonster);
        
    }

    protected override void SetContainer(int targetId)
    {
        base.SetContainer(targetId);
        if (Container == null)
        {
            return;
        }
        // Either broadcast result may be null; its arrays then stay empty, so the merge below
        // still works.
        MonoBehaviour person = Container.notify.broadcastFun<MonoBehaviour>(21);
        MonoBehaviour headSm = Container.notify.broadcastFun<MonoBehaviour>(24);
        Renderer[] personRd = new Renderer[0];
        Renderer[] headP = new Renderer[0];
        ParticleSystem[] pPar = new ParticleSystem[0];
        ParticleSystem[] hPar = new ParticleSystem[0];
        if (person != null)
        {
            personRd = person.GetComponentsInChildren<Renderer>();
            pPar = person.GetComponentsInChildren<ParticleSystem>();
        }
        if (headSm != null)
        {
            headP = headSm.GetComponentsInChildren<Renderer>();
            hPar = headSm.GetComponentsInChildren<ParticleSystem>();
        }
        Renderer[] allRenders = new Renderer[personRd.Length + headP.Length];
        ParticleSystem[] allPartiels = new ParticleSystem[pPar.Length + hPar.Length];
        if (personRd.Length > 0)
            personRd.CopyTo(allRenders, 0);
        if (headP.Length > 0)
            headP.CopyTo(allRenders, personRd.Length);
        if (pPar.Length > 0)
            pPar.CopyTo(allPartiels, 0);
        if(hPar.Length > 0)
            hPar.CopyTo(allPartiels, pPar.Length);
        // The last argument is false when the target is CombatTool.first and true for any other
        // target.
        ghost.SetMaterialAndParticels(allRenders, allPartiels, targetId == CombatTool.first.ID ? false : true);
    }

    /// <summary>
    /// Only clears the over flag; no configured effects are spawned.
    /// </summary>
    public override void FxInit()
    {
        _isOver = false;
    }

    /// <summary>
    /// The base timer is not advanced, so this buff never finishes on its duration; IsOver becomes
    /// true only when Finish is called.
    /// </summary>
    public override void UpdateBehaviour()
    {
        if (!_hasInit || _isOver)
            return;

        ghost.Update();
    }

    public override void Finish()
    {
        base.Finish();
        ghost.Finish();
    }
}
