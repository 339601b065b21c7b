using UnityEngine;

/// <summary>
/// Plays an idle effect when the listened controller raises Play_IdleEffect.
/// </summary>
public class m4a1vs9EffectController : WeaponEffectManager
{
    private GameObject IdleEffect;
    protected override void OnEnable()
    {
        base.OnEnable();

        Combat.Controller.BasicController listener = null;
        // In first-person view the event comes from the viewer target, otherwise from the local
        // player.
        if (Combat.Controller.CombatViewerManager.Instance.ViewType == Combat.Enum.ViewerType.First)
        {
            listener = Combat.Controller.CombatViewerManager.Instance.targert;
        }
        else
        {
            listener = Combat.CombatTool.first;
        }
        listener.notify.add<int>((ushort)Combat.Define.SpecAniEvent.Play_IdleEffect, this.Play_IdleEffect);
    }
    /// <summary>
    /// The listener is chosen with the same rule as in OnEnable, so a view change while enabled
    /// makes release target a different controller than add did.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        Combat.Controller.BasicController listener = null;
        if (Combat.Controller.CombatViewerManager.Instance.ViewType == Combat.Enum.ViewerType.First)
        {
            listener = Combat.Controller.CombatViewerManager.Instance.targert;
        }
        else
        {
            listener = Combat.CombatTool.first;
        }
        listener.notify.release<int>((ushort)Combat.Define.SpecAniEvent.Play_IdleEffect, this.Play_IdleEffect);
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
            if (item.root.name.Equals("eff_m4a1vs9_1_f"))
            {
                IdleEffect = item.root.gameObject;
                break;
            }
        }
    }
}
