/*
 * GetOtherEffect caches and hides the first elem with the show-effect name. Show then activates it
 * and plays the knifevs1_show sound.
 */
using UnityEngine;

public class knifevs1EffectController : WeaponEffectManager
{
    private GameObject Effect;

    protected override void Show(int num)
    {
        ShowEffect(Effect, true);
        CombatAudio.Inst.Play(SoundType.Self, "knifevs1_show");
    }
    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();
        foreach (Elem item in elems)
        {
            if (Effect==null&&item.root.name.Equals("eff_knifevs1_1_show"))
            {
                Effect = item.root.gameObject;
                Effect.SetActive(false);
                break;
            }
        }
    }
}
