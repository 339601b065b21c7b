/*
 * Shows one of two form effects on this weapon. GetOtherEffect caches and hides the elems named
 * for form 1 and form 2, and Form shows the one matching the current form from
 * Combat.CombatTool.firstCache and hides the other. Any form other than Form1 selects the second
 * effect.
 */
using UnityEngine;

public class keyboardvs1EffectController : WeaponEffectManager
{
    private GameObject Form1ShowEffect;
    private GameObject Form2ShowEffect;

    protected override void Form(int num)
    {

        EquipformType formtype = Combat.CombatTool.firstCache.curWeaponItem.curForm.formType;

        if (formtype != EquipformType.Form1)
        {
            ShowEffect(Form1ShowEffect, false);
            ShowEffect(Form2ShowEffect, true);
        }
        else
        {
            ShowEffect(Form1ShowEffect, true);
            ShowEffect(Form2ShowEffect, false);

        }
    }
    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();
        foreach (Elem item in elems)
        {
            // The first element with each name wins, and each found effect starts hidden.
            if (Form1ShowEffect == null&&item.root.name.Equals("keyboardvs1_bianxing_01_tx"))
            {
                Form1ShowEffect = item.root.gameObject;
                Form1ShowEffect.SetActive(false);
            }
            else if (Form2ShowEffect == null && item.root.name.Equals("keyboardvs1_bianxing_02_tx"))
            {
                Form2ShowEffect = item.root.gameObject;
                Form2ShowEffect.SetActive(false);
            }
        }
    }
}
