/*
 * Switches two pairs of form-specific effect objects on the gatling weapon. GetOtherEffect finds
 * them by name among the base class's elems and hides them. Form shows the pair for the current
 * weapon form read from Combat.CombatTool.firstCache and hides the other pair. TakeIn hides all
 * four. Until GetOtherEffect has found them, the fields are null.
 */
using UnityEngine;

public class gatlingvs2EffectController : WeaponEffectManager
{
    private GameObject Form1ShowEffect;
    private GameObject Form2ShowEffect;
    private GameObject Form1ShowEffect2;
    private GameObject Form2ShowEffect2;

    protected override void TakeIn(int num)
    {
        ShowEffect(Form1ShowEffect, false);
        ShowEffect(Form2ShowEffect, false);
        ShowEffect(Form1ShowEffect2, false);
        ShowEffect(Form2ShowEffect2, false);
    }

    protected override void Form(int num)
    {

        EquipformType formtype = Combat.CombatTool.firstCache.curWeaponItem.curForm.formType;

        // Any form other than Form1 selects the second pair.
        if (formtype != EquipformType.Form1)
        {
            ShowEffect(Form1ShowEffect, false);
            ShowEffect(Form2ShowEffect, true);
            ShowEffect(Form1ShowEffect2, false);
            ShowEffect(Form2ShowEffect2, true);
        }
        else
        {
            ShowEffect(Form1ShowEffect, true);
            ShowEffect(Form2ShowEffect, false);
            ShowEffect(Form1ShowEffect2, true);
            ShowEffect(Form2ShowEffect2, false);

        }
    }
    
    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();
        foreach (Elem item in elems)
        {
            // The null checks keep the first element found for each name. Because of the else-if
            // chain, one element fills at most one field.
            if (Form1ShowEffect==null&& item.root.name.Equals("eff_gatlingvs2_1_bx001_Dummy009"))
            {
                Form1ShowEffect = item.root.gameObject;
                Form1ShowEffect.SetActive(false);
            }
            else if (Form2ShowEffect == null && item.root.name.Equals("eff_gatlingvs2_1_bx002_Dummy009"))
            {
                Form2ShowEffect = item.root.gameObject;
                Form2ShowEffect.SetActive(false);
            }
            else if (Form1ShowEffect2 ==null && item.root.name.Equals("eff_gatlingvs2_1_bx001_Dummy011"))
            {
                Form1ShowEffect2 = item.root.gameObject;
                Form1ShowEffect2.SetActive(false);
            }
            else if (Form2ShowEffect2 == null && item.root.name.Equals("eff_gatlingvs2_1_bx002_Dummy011"))
            {
                Form2ShowEffect2 = item.root.gameObject;
                Form2ShowEffect2.SetActive(false);
            }
        
        }
    }
}
