/*
 * Specialises the weapon effects for a weapon with two forms. GetOtherEffect, run from SyncBones,
 * picks out the form-change, idle and shot objects by name. Form, reload, take-in and second-fire
 * notifications start a coroutine. It tints the "colors" elements, shows the "actives" elements
 * only in Form1, and ends with the idle effect of the current form. _formType holds the last
 * computed form, which SyncBones uses to choose the idle effect.
 */
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using System.Collections;
using UnityEngine;
public class ZeusEffectController : WeaponEffectManager
{
    private GameObject Form1ShowEffect;
    private GameObject Form1IdleEffect;
    private GameObject Form2ShowEffect;
    private GameObject Form2IdleEffect;
    private GameObject FireEffect;
    /// <summary>
    /// Elements that are tinted per form and hidden while the tint changes.
    /// </summary>
    string[] colors = { "001", "002", "003", "006", "007", "008", "011", "zhuanzuo01", "zhuanzuo02" };
    /// <summary>
    /// Elements shown only while the form is Form1.
    /// </summary>
    string[] actives = { "004", "zhunxin", "012_01", "012_02", "012_03", "012_04", "012_05", "005" };

    /// <summary>
    /// Starts at None, which SyncBones treats like Form2.
    /// </summary>
    private EquipformType _formType = EquipformType.None;

    protected override void Fire(int num)
    {
        StartCoroutine(ShowFire());
    }

    private IEnumerator ShowFire()
    {
        // Only a shot in Form2 plays anything. The shot effect replays and the keyed elements are
        // hidden. The "012" elements restart through Play regardless of quality, and after 1.5 s
        // the hidden elements return, subject to quality.
        EquipformType type = CombatTool.firstCache.curWeaponItem.formType;
        if(type == EquipformType.Form2)
        {
            ShowEffect(FireEffect, true);

            string[] keys = { "011", "huangsezhuan_changtai" };
            SetParticlesParameter<bool>(keys, false, SetActiveElem);

            // This local list holds only the five "012" keys.
            string[] actives = { "012_01", "012_02", "012_03", "012_04", "012_05" };
            SetParticlesParameter<bool>(actives, true, Play);

            yield return new WaitForSeconds(1.5f);

            SetParticlesParameter<bool>(keys, true, SetActiveElem);
        }
    }

    protected override void Fire2(int num)
    {
        // Fire2 runs the form coroutine without a refresh and with a 1 s hold. Reload refreshes
        // with a 1.5 s hold, and TakeIn refreshes with the default 1 s.
        StartCoroutine(ShowEffect(false, 1.0f));
    }

    protected override void Reload(int num)
    {
        StartCoroutine(ShowEffect(true, 1.5f));
    }

    protected override void TakeIn(int num)
    {
        StartCoroutine(ShowEffect(true));
    }

    protected override void Form(int num)
    {
        EquipformType type = GetFromType();

        // Any type but Form1, None included, shows the Form1 change effect with the Form2 idle
        // effect; Form1 shows only the Form2 change effect. The coroutine started below then hides
        // both idle effects at once and sets the final idle state.
        if(type != EquipformType.Form1)
        {
            ShowEffect(Form1ShowEffect, true);
            ShowEffect(Form2ShowEffect, false);

            ShowEffect(Form1IdleEffect, false);
            ShowEffect(Form2IdleEffect, true);
        }
        else
        {
            ShowEffect(Form1ShowEffect, false);
            ShowEffect(Form2ShowEffect, true);
        }

        StartCoroutine(ShowEffect());
    }

    /// <summary>
    /// In first-person viewer mode with a target, the result is the opposite of the target player's
    /// form: Form1 gives Form2, Form2 gives Form1, and anything else gives None. Otherwise it is
    /// the cached current weapon's form as stored.
    /// </summary>
    private EquipformType GetFromType()
    {
        EquipformType type = EquipformType.None;

        if (CombatViewerManager.Instance.ViewType == ViewerType.First && CombatViewerManager.Instance.targert != null)
        {
            FightController target = CombatViewerManager.Instance.targert as FightController;

            if (target.player.formType == EquipformType.Form1)
            {
                type = EquipformType.Form2;
            }
            else if (target.player.formType == EquipformType.Form2)
            {
                type = EquipformType.Form1;
            }
        }
        else
        {
            type = CombatTool.firstCache.curWeaponItem.formType;
        }

        return type;
    }

    /// <summary>
    /// With isRefresh, both change effects are hidden and the form is flipped, e.g. Form2 becomes
    /// Form1. After 0.2 s the color elements are hidden and tinted, and the actives are set. After
    /// a further time seconds the colors reappear, subject to quality, and the idle effect of
    /// _formType is shown.
    /// </summary>
    private IEnumerator ShowEffect(bool isRefresh = false, float time = 1.0f)
    {
        ShowEffect(Form1IdleEffect, false);
        ShowEffect(Form2IdleEffect, false);

        _formType = GetFromType();

        if (isRefresh)
        {
            ShowEffect(Form1ShowEffect, false);
            ShowEffect(Form2ShowEffect, false);

            _formType = _formType == EquipformType.Form1 ? EquipformType.Form2 : EquipformType.Form1;
        }

        yield return new WaitForSeconds(0.2f);

        SetParticlesParameter<bool>(colors, false, SetActiveElem);
        if (_formType == EquipformType.Form1)
        {
            // Form1 tints with RGB (0, 0.706, 1); every other form gets (1, 0.353, 0).
            SetParticlesParameter<Color>(colors, new Color(0f, 0.7058824f, 1f), SetStartColors);
            SetParticlesParameter<bool>(actives, true, SetActiveElem);
        }
        else
        {
            SetParticlesParameter<Color>(colors, new Color(1f, 0.3529412f, 0f), SetStartColors);
            SetParticlesParameter<bool>(actives, false, SetActiveElem);
        }

        yield return new WaitForSeconds(time);

        SetParticlesParameter<bool>(colors, true, SetActiveElem);
        if(_formType != EquipformType.Form1)
        {
            ShowEffect(Form1IdleEffect, false);
            ShowEffect(Form2IdleEffect, true);
        }
        else
        {
            ShowEffect(Form1IdleEffect, true);
            ShowEffect(Form2IdleEffect, false);
        }
    }

    /// <summary>
    /// Restarts an element's particle and mesh parts by toggling them off and on; it ignores the
    /// flag and does not check quality.
    /// </summary>
    private void Play(Elem elem, bool flag)
    {
        if (elem.effect != null)
        {
            elem.effect.gameObject.SetActive(false);
            elem.effect.gameObject.SetActive(true);
        }
        if(elem.mesh != null)
        {
            elem.mesh.gameObject.SetActive(false);
            elem.mesh.gameObject.SetActive(true);
        }
    }

    public override void SyncBones()
    {
        base.SyncBones();

        // Runs after base.SyncBones, whose GetOtherEffect call has already found the idle effects.
        if (_formType == EquipformType.Form1)
        {
            ShowEffect(Form1IdleEffect, true);
            ShowEffect(Form2IdleEffect, false);
        }
        else
        {
            ShowEffect(Form1IdleEffect, false);
            ShowEffect(Form2IdleEffect, true);
        }
    }

    protected override void GetOtherEffect()
    {
        base.GetOtherEffect();

        // Each root name binds one object, and the null checks make the first match win. The idle
        // effects are matched by key and taken from the particle part.
        foreach (Elem elem in elems)
        {
            if(Form1ShowEffect == null && elem.root.name.Equals("eff_zeus_bianxing_01_tx"))
            {
                Form1ShowEffect = elem.root.gameObject;
                Form1ShowEffect.SetActive(false);
            }
            else if(Form2ShowEffect == null && elem.root.name.Equals("eff_zeus_bianxing_02_tx"))
            {
                Form2ShowEffect = elem.root.gameObject;
                Form2ShowEffect.SetActive(false);
            }
            else if(FireEffect == null && elem.root.name.Equals("eff_zeus_fire_tx"))
            {
                FireEffect = elem.root.gameObject;
                FireEffect.SetActive(false);
            }

            if(Form1IdleEffect == null && elem.key.Equals("lansezhuan_changtai"))
            {
                Form1IdleEffect = elem.effect.gameObject;
                Form1IdleEffect.SetActive(false);
            }
            if(Form2IdleEffect == null && elem.key.Equals("huangsezhuan_changtai"))
            {
                Form2IdleEffect = elem.effect.gameObject;
                Form2IdleEffect.SetActive(false);
            }
        }
    }
}
