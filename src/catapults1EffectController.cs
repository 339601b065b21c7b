/*
 * Adds a Switch_Model subscription to the base weapon effects. It is taken on each enable from the
 * viewer's target in first-person viewer mode, or CombatTool.first otherwise, and released on
 * disable. The handler hides fire1Effect. GetOtherEffect binds fire1Effect to the child named
 * "eff_catapults1_attack_tx", so the base Fire handler replays that child.
 */
using System;
using Combat;
using Combat.Controller;
using Combat.Enum;
using UnityEngine;

public class catapults1EffectController : WeaponEffectManager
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
        ShowEffect(fire1Effect, false);
    }

    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();

        foreach (Elem elem in elems)
        {
            if (elem.root.name.Equals("eff_catapults1_attack_tx"))
            {
                fire1Effect = elem.root.gameObject;
                ShowEffect(fire1Effect, false);
                break;
            }
        }
    }
}
