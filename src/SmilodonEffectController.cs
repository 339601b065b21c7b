/*
 * On reload, if the current first-person weapon item is worn on the back, switches off the
 * particle element keyed "smilodon_deng_01" and switches it back on 1.8 seconds later; other form
 * types do nothing.
 */
using UnityEngine;
using Combat;
using System.Collections;

public class SmilodonEffectController : WeaponEffectManager
{
    protected override void Reload(int num)
    {
        base.StartCoroutine(ShowEffect(isInit: true, time: 1.8f));
    }

    IEnumerator ShowEffect(bool isInit = false, float time = 1f)
    {
        EquipformType formType = CombatTool.firstCache.curWeaponItem.formType;

        if (formType == EquipformType.back)
        {
            var keys = new[] { "smilodon_deng_01" };
            SetParticlesParameter<bool>(keys, false, SetActiveElem);
            yield return new WaitForSeconds(time);
            SetParticlesParameter<bool>(keys, true, SetActiveElem);
        }
    }
}
