/*
 * Fire2 starts a coroutine that shows fire2Effect after 0.7 s. Each call starts its own coroutine,
 * so rapid calls each show it once their delay passes. GetOtherEffect takes the first elem with
 * either flash name and hides it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mp40EffectController : WeaponEffectManager
{
    protected override void Fire2(int num)
    {
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.7f);
        ShowEffect(fire2Effect, true);
    }
    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();
        foreach (Elem item in elems)
        {
            if(item.root.name.Equals("eff_mp40_2_shanguang")|| item.root.name.Equals("eff_m4a1vs10_1_shanguang"))
            {
                fire2Effect= item.root.gameObject;
                fire2Effect.SetActive(false);
                break;
            }
        }
    }
}
