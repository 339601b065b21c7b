/*
 * Shows an idle effect on the Play_IdleEffect animation event. In first-person view it listens on
 * the viewed controller, otherwise on Combat.CombatTool.first. GetOtherEffect caches the effect
 * object by name.
 */
using UnityEngine;

public class m4a1vs9EffectController : WeaponEffectManager
{
    private GameObject IdleEffect;
    /// <summary>
    /// Kept so that OnDisable releases the callback even if the view type has changed since
    /// OnEnable.
    /// </summary>
    private Combat.Controller.BasicController registeredListener;
    protected override void OnEnable()
    {
        base.OnEnable();

        Combat.Controller.BasicController listener = null;
        if (Combat.Controller.CombatViewerManager.Instance.ViewType == Combat.Enum.ViewerType.First)
        {
            listener = Combat.Controller.CombatViewerManager.Instance.targert;
        }
        else
        {
            listener = Combat.CombatTool.first;
        }
        listener.notify.add<int>((ushort)Combat.Define.SpecAniEvent.Play_IdleEffect, this.Play_IdleEffect);
        registeredListener = listener;
    }
    /// <summary>
    /// The callback is released from the same controller it was added to in OnEnable.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        if (registeredListener != null)
        {
            registeredListener.notify.release<int>((ushort)Combat.Define.SpecAniEvent.Play_IdleEffect, this.Play_IdleEffect);
            registeredListener = null;
        }
    }

    private void Play_IdleEffect(int num)
    {
        ShowEffect(IdleEffect, true);
    }
    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();
        foreach (Elem item in elems)
        {
            // Unlike the other controllers, this one does not hide the effect when it caches it.
            if (item.root.name.Equals("eff_m4a1vs9_1_f"))
            {
                IdleEffect = item.root.gameObject;
                break;
            }
        }
    }
}
