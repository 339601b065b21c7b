/*
 * Replays two reload effects on the reload notification. GetOtherEffect takes the part of this
 * object's name before the first underscore, e.g. "abc" from "abc_f". It then binds the Elems
 * whose roots are named eff_abc_reload_Dummy001 and eff_abc_reload_Dummy002.
 */
using UnityEngine;

public class famassEffectController : WeaponEffectManager
{
    private GameObject ReloadEffect1;
    private GameObject ReloadEffect2;

    protected override void Reload(int num)
    {
        // Both effects must have been found. They restart by toggling off and on, without checking
        // the quality setting.
        if (ReloadEffect1 != null && ReloadEffect2 != null)
        {
            ReloadEffect1.SetActive(false);
            ReloadEffect1.SetActive(true);
            ReloadEffect2.SetActive(false);
            ReloadEffect2.SetActive(true);
        }
    }

    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();

        string[] list = this.gameObject.name.Split('_');
        foreach (Elem elem in elems)
        {
            if (elem.root.name.Equals(string.Format("eff_{0}_reload_Dummy001", list[0])))
            {
                ReloadEffect1 = elem.root.gameObject;
                ReloadEffect1.SetActive(false);
            }
            else if (elem.root.name.Equals(string.Format("eff_{0}_reload_Dummy002", list[0])))
            {
                ReloadEffect2 = elem.root.gameObject;
                ReloadEffect2.SetActive(false);
            }
        }
    }
}
