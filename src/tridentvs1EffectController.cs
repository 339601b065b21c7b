/*
 * Keeps the two fire effects exclusive: each fire hides the other effect before running the base
 * fire. Show only plays the tridentvs1_show sound and does not call the base Show.
 */
using Combat.Define;
using UnityEngine;

public class tridentvs1EffectController : dualknifevs1EffectController
{
    protected override void Fire(int num)
    {
        fire2Effect.SetActive(false);
        base.Fire(num);
    }
    protected override void Fire2(int num)
    {
        fire1Effect.SetActive(false);
        base.Fire2(num);
    }

    protected override void Show(int num)
    {
        CombatAudio.Inst.Play(SoundType.Self, "tridentvs1_show");
    }
}
