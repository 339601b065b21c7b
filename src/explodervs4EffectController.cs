/*
 * A shot replays fire1Effect and shows a second object for two seconds before hiding it, both
 * subject to quality. GetOtherEffect binds both objects by root name after SyncBones, and a later
 * matching Elem replaces an earlier one.
 */
using System.Collections;
using UnityEngine;

public class explodervs4EffectController : WeaponEffectManager
{
    private GameObject effect;

    protected override void Fire(int num)
    {
        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        ShowEffect(fire1Effect, true);

        ShowEffect(effect, true);
        yield return new WaitForSeconds(2.0f);
        ShowEffect(effect, false);
    }

    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();

        foreach (Elem elem in elems)
        {
            if (elem.root.name.Equals("eff_explodervs4_Dummy002"))
            {
                fire1Effect = elem.root.gameObject;
                fire1Effect.SetActive(false);
            }
            if (elem.root.name.Equals("Bone013_explodervs4"))
            {
                effect = elem.root.gameObject;
                effect.SetActive(false);
            }
        }
    }
} 
