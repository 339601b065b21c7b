/*
 * Manages a body effect and a show effect for each of the weapon's two forms. GetOtherEffect
 * caches all four by name and hides them. TakeIn hides both show effects and shows only the body
 * effect for the current form. Form shows both the body and show effects for the current form and
 * hides the other form's pair. Any form other than Form1 counts as form 2.
 */
using UnityEngine;

public class m82a1s2EffectController : WeaponEffectManager
{
	private GameObject Form1BobyEffect;
	private GameObject Form1ShowEffect;
	private GameObject Form2BobyEffect;
	private GameObject Form2ShowEffect;

	protected override void TakeIn(int num)
	{
        ShowEffect(Form1ShowEffect, false);
        ShowEffect(Form2ShowEffect, false);
        EquipformType formtype = Combat.CombatTool.firstCache.curWeaponItem.curForm.formType;
		if(formtype== EquipformType.Form1)
		{
			ShowEffect(Form1BobyEffect, true);
			ShowEffect(Form2BobyEffect, false);
		}
		else
		{
			ShowEffect(Form1BobyEffect, false);
			ShowEffect(Form2BobyEffect, true);
		}
	}

	protected override void Form(int num)
	{

		EquipformType formtype = Combat.CombatTool.firstCache.curWeaponItem.curForm.formType;

		if (formtype == EquipformType.Form1)
		{
			ShowEffect(Form1BobyEffect, true);
			ShowEffect(Form1ShowEffect, true);
			ShowEffect(Form2BobyEffect, false);
			ShowEffect(Form2ShowEffect, false);
		}
		else
		{
			ShowEffect(Form1BobyEffect, false);
			ShowEffect(Form1ShowEffect, false);
			ShowEffect(Form2BobyEffect, true);
			ShowEffect(Form2ShowEffect, true);

		}
	}

	protected override void GetOtherEffect()
	{
		base.GetOtherEffect();
		foreach (Elem item in elems)
		{
			// Each field takes the first element with its name, and the else-if chain lets one
			// element fill at most one field.
			if(Form1BobyEffect==null && item.root.name.Equals("eff_m82a1s2_1_Dummy001_f"))
			{
				Form1BobyEffect = item.root.gameObject;
				Form1BobyEffect.SetActive(false);
			}
			else if (Form1ShowEffect == null && item.root.name.Equals("m82a1s2_bianxing_01_tx"))
			{
				Form1ShowEffect = item.root.gameObject;
				Form1ShowEffect.SetActive(false);
			}
			else if (Form2BobyEffect == null && item.root.name.Equals("eff_m82a1s2_2_Dummy001_f"))
			{
				Form2BobyEffect = item.root.gameObject;
				Form2BobyEffect.SetActive(false);
			}
			else if (Form2ShowEffect == null && item.root.name.Equals("m82a1s2_bianxing_02_tx"))
			{
				Form2ShowEffect = item.root.gameObject;
				Form2ShowEffect.SetActive(false);
			}
		}
	}
}
