/*
 * Replays fire2Effect when the watched controller sends Switch_Model instead of on Player_Fire2,
 * since Fire2 is overridden to do nothing. The subscription is taken on each enable from the same
 * target the base class chooses and released on disable.
 */
using System;
using Combat;
using Combat.Controller;
using Combat.Enum;
using UnityEngine;

public class dualknifevs1EffectController : WeaponEffectManager
{
    private BasicController _target;

    protected override void OnEnable()
    {
        base.OnEnable();
        BasicController target = null; 
        if(CombatViewerManager.Instance.ViewType == ViewerType.First)
        {
            target = CombatViewerManager.Instance.targert;
        }
        else 
        {
            target = CombatTool.first;
        }
        // Needs a non-null target, or this line throws.
        target.notify.add<int>((UInt16)NotifyID.Switch_Model, Play_FireEffect);
        _target = target;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (_target != null)
        {
            _target.notify.release<int>((UInt16)NotifyID.Switch_Model, Play_FireEffect);
            _target = null;
        }
    }

    void Play_FireEffect(int num)
    {
        ShowEffect(fire2Effect, true);
    }

    protected override void Fire2(int num) { }
}
