/*
 * Instantiates and drives the effect prefab of one weapon skin in UI, first-person or third-person
 * form, and leaves virtual hooks for subclasses to fill in per weapon. Init loads the prefab named
 * from the performance data. FetchEffect then records the active particle systems and child mesh
 * renderers as Elems, and SetLayer applies layer, render queue and the quality setting to them. A
 * first-person skin also subscribes to its target controller's notifications, which drive Fire,
 * Form, Reload and the other hooks. SyncBones later reparents matching Elems onto transforms from
 * SkinTool.personDic and only then calls GetOtherEffect, where subclasses look up named children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Combat;
using Combat.SkinMgr.Model;
using Combat.Enum;
using Combat.Controller;
using Combat.Data;

public class WeaponEffectManager : WeaponEffectBasic
{

    /// <summary>
    /// Particle and mesh elements found under this object, particle systems first and then meshes.
    /// FetchEffect replaces the whole array, so stored indices only hold until the next call.
    /// </summary>
    public Elem[] elems;

    private WeaponSkinType _type;
    private Equipperformance _perf;
    /// <summary>
    /// The controller that AddEventListener subscribed to. It is kept so that ReleaseEventListener
    /// unsubscribes from that same object even if the viewer mode or CombatTool.first has changed
    /// since.
    /// </summary>
    private BasicController _listenTarget;

    /// <summary>
    /// Resources folder prefix; CreateEffect appends the prefab name, e.g. "Prefabs/effect/" +
    /// "ui_abc".
    /// </summary>
    string path = "Prefabs/effect/";

    /// <summary>
    /// Set once by Init. Until then OnEnable and OnDisable skip subscribing, since _type is not yet
    /// known.
    /// </summary>
    protected bool _init = false;

    /// <summary>
    /// Shot effects built by Init from the first and second performance ids of the current form, or
    /// assigned by subclasses. They stay hidden until a fire notification replays them.
    /// </summary>
    protected GameObject fire1Effect;
    protected GameObject fire2Effect;

    protected virtual void OnEnable()
    {
        // Elements are switched on first, subject to quality. The fire effects are then hidden
        // again, so they only appear when a shot replays them.
        SetActiveAll(true);

        ShowEffect(fire1Effect, false);
        ShowEffect(fire2Effect, false);

        // Listeners are added here only after Init has run. The first Init call subscribes on its
        // own, which covers an enable that comes before Init.
        if (_init)
        {
            AddEventListener();
        }
    }

    protected virtual void OnDisable()
    {
        SetActiveAll(false);

        if (_init)
        {
            ReleaseEventListener();
        }
    }

    private void AddEventListener()
    {
        // Only a first-person skin with a cached first-person state listens; UI and third-person
        // skins never subscribe.
        if (_type == WeaponSkinType.First && CombatTool.firstCache != null)
        {
            BasicController target = null;
            // In first-person viewer mode the watched controller is the viewer's target, otherwise
            // CombatTool.first.
            if(CombatViewerManager.Instance.ViewType == ViewerType.First)
            {
                target = CombatViewerManager.Instance.targert;
            }
            else 
            {
                target = CombatTool.first;
            }
            _listenTarget = target;
            if (target != null)
            {
                target.notify.add<int>((UInt16)NotifyID.Player_Fire, Fire);
                target.notify.add<int>((UInt16)NotifyID.Player_Fire2, Fire2);

                target.notify.add<int>((UInt16)NotifyID.Player_Show, Show);

                target.notify.add<int>((UInt16)NotifyID.Player_Form, Form);
                // Player_Form and Player_Miaozhun share the same Form handler, so subclasses see
                // both as one event.
                target.notify.add<int>((UInt16)NotifyID.Player_Miaozhun, Form);

                target.notify.add<int>((UInt16)NotifyID.Player_Reload, Reload);
                target.notify.add<int>((UInt16)NotifyID.Player_TakeIn, TakeIn);

                target.notify.add<EquipformType>((UInt16)NotifyID.Player_ModeApply, ModelApply);
            }
        }
    }

    /// <summary>
    /// Releases the handlers from the target that AddEventListener used.
    /// </summary>
    private void ReleaseEventListener()
    {
        // Uses the same type and cache check as AddEventListener, so a skin that never subscribed
        // does not release. _listenTarget is not cleared here; the next AddEventListener
        // overwrites it.
        if (_type == WeaponSkinType.First && CombatTool.firstCache != null)
        {
            BasicController target = _listenTarget;
            if (target != null && target.notify != null)
            {
                target.notify.release<int>((UInt16)NotifyID.Player_Fire, Fire);
                target.notify.release<int>((UInt16)NotifyID.Player_Fire2, Fire2);

                target.notify.release<int>((UInt16)NotifyID.Player_Show, Show);

                target.notify.release<int>((UInt16)NotifyID.Player_Form, Form);
                target.notify.release<int>((UInt16)NotifyID.Player_Miaozhun, Form);

                target.notify.release<int>((UInt16)NotifyID.Player_Reload, Reload);
                target.notify.release<int>((UInt16)NotifyID.Player_TakeIn, TakeIn);

                target.notify.release<EquipformType>((UInt16)NotifyID.Player_ModeApply, ModelApply);
            }
        }
    }

    /// <summary>
    /// The default shot handlers replay the matching fire effect and ignore the int argument.
    /// </summary>
    protected virtual void Fire(int num)
    {
        ShowEffect(fire1Effect, true);
    }

    protected virtual void Fire2(int num)
    {
        ShowEffect(fire2Effect, true);
    }

    /// <summary>
    /// Empty hooks for subclasses; the base class only routes the notifications to them.
    /// </summary>
    protected virtual void Show(int num)
    {
    }

    protected virtual void Form(int num)
    {
    }

    protected virtual void Reload(int num)
    {
    }

    protected virtual void TakeIn(int num)
    {
    }

    protected virtual void ModelApply(EquipformType type)
    {
    }

    public override void Init(WeaponSkinType type, Equipperformance perf, UIWidget widget = null)
    {

        // A second call returns at once, so the type, performance data and effects from the first
        // call stay in place.
        if (_init)
        {
            return;
        }
        _init = true;
        _type = type;
        _perf = perf;

        // The prefab name comes from perf.bodyanimation. For "abc" it is "ui_abc" for UI, "abc_f"
        // for first person and "abc_t" for third person; any other type leaves the name empty.
        string name = string.Empty;
        switch (_type)
        {
            case WeaponSkinType.UI:
                name = "ui_" + perf.bodyanimation;
                break;
            case WeaponSkinType.First:
                name = perf.bodyanimation + "_f";
                break;
            case WeaponSkinType.Third:
                name = perf.bodyanimation + "_t";
                break;
        }

        // Listeners are added before the fire effects exist; the handlers pass them through
        // ShowEffect, which ignores null.
        if (_type == WeaponSkinType.First && CombatTool.firstCache != null)
        {
            AddEventListener();

            FightRunData frd = CombatTool.firstCache.curWeaponItem;
            // Performance id slot 0 feeds fire1Effect and slot 1 feeds fire2Effect. A missing
            // slot, an unknown id or a "0" fireanimation leaves that effect null.
            if (frd != null && frd.curForm != null && frd.curForm.form != null && frd.curForm.form.performanceid != null)
            {
                if (frd.curForm.form.performanceid.Length > 0)
                {
                    Equipperformance perf1 = EquipTool.GetEquipperformanceDataByID(frd.curForm.form.performanceid[0]);
                    if (fire1Effect == null && perf1 != null)
                    {
                        fire1Effect = CreateEffect(_type, perf1.fireanimation);
                        if (fire1Effect != null)
                        {
                            // These effects are hidden right away. GetComponentsInChildren skips
                            // inactive objects by default, so FetchEffect below leaves them out of
                            // elems.
                            fire1Effect.transform.parent = transform;
                            fire1Effect.transform.Reset();
                            fire1Effect.SetActive(false);
                        }
                    }
                }

                if (frd.curForm.form.performanceid.Length > 1)
                {
                    Equipperformance perf2 = EquipTool.GetEquipperformanceDataByID(frd.curForm.form.performanceid[1]);
                    if (fire2Effect == null && perf2 != null)
                    {
                        fire2Effect = CreateEffect(_type, perf2.fireanimation);
                        if (fire2Effect != null)
                        {
                            fire2Effect.transform.parent = transform;
                            fire2Effect.transform.Reset();
                            fire2Effect.SetActive(false);
                        }
                    }
                }
            }
        }

        // Order matters here. The main prefab must be instantiated and parented before FetchEffect
        // scans the children, and SetLayer needs the Elems that FetchEffect builds.
        LoadEffect(type, name);

        FetchEffect();

        SetLayer(type, widget);
    }

    protected void LoadEffect(WeaponSkinType type, string name)
    {
        // A null result, from the name "0" or a missing prefab, leaves the hierarchy unchanged.
        GameObject effect = CreateEffect(type, name);

        if (effect != null)
        {
            Transform parent = transform;

            BasicController target = null;
            if(CombatViewerManager.Instance != null && CombatViewerManager.Instance.ViewType == ViewerType.First)
            {
                target = CombatViewerManager.Instance.targert;
            }
            else 
            {
                target = CombatTool.first;
            }

            // For a first-person skin, the effect is moved onto the first bone of the first-person
            // weapon model whose name starts with "Dummy001"; the model is fetched through the
            // Get_FirstModel broadcast. With no such model or bone, it stays under this object.
            if (type == WeaponSkinType.First && target != null)
            {
                MonoBehaviour mb = target.notify.broadcastFun<MonoBehaviour>((UInt16)NotifyID.Get_FirstModel);
                if (mb != null)
                {
                    CombatSkinWpon skin = mb as CombatSkinWpon;
                    if(skin != null)
                    {
                        foreach (Transform bone in skin.bones)
                        {
                            Debug.LogError(bone.name);
                            if (bone.name.StartsWith("Dummy001"))
                            {
                                parent = bone;
                                break;
                            }
                        }
                    }
                }
            }

            effect.transform.parent = parent;
            effect.transform.Reset();
        }
    }

    protected GameObject CreateEffect(WeaponSkinType type, string name)
    {
        GameObject effect = null;

        // The name "0" marks no effect, and null is returned without loading anything.
        if (!name.Equals("0"))
        {
            UnityEngine.Object original = Resources.Load(path + name);

            if (original != null)
            {
                effect = Instantiate(original) as GameObject;
                // Instantiate names the copy after the original plus a "(Clone)" suffix; this
                // restores the prefab's own name.
                effect.name = original.name;
            }
        }

        return effect;
    }

    private void SetLayer(WeaponSkinType type, UIWidget widget)
    {
        // Layer per type: UI gets "UI", first person gets "WeaponsForPick", and third person or
        // anything else gets "Default".
        int layer = LayerMask.NameToLayer("Default");
        switch (type)
        {
            case WeaponSkinType.UI:
                layer = LayerMask.NameToLayer("UI");
                break;
            case WeaponSkinType.First:
                layer = LayerMask.NameToLayer("WeaponsForPick");
                break;
            case WeaponSkinType.Third:
                layer = LayerMask.NameToLayer("Default");
                break;
        }

        foreach (Elem elem in elems)
        {
            if (elem.effect != null)
            {
                elem.effect.gameObject.layer = layer;
                SetRenderQ(elem.effect.gameObject, type, widget);
            }
            if (elem.mesh != null)
            {
                elem.mesh.gameObject.layer = layer;
                // Each mesh's shader is replaced by the ShaderManager shader with the same name.
                elem.mesh.material.shader = ShaderManager.Inst.GetShaderByPath(elem.mesh.material.shader.name);
                SetRenderQ(elem.mesh.gameObject, type, widget);
            }
        }

        // The quality preference defaults to 1 when unset. Only the value 1 counts as high; any
        // other value hides every element.
        bool ishigh = PlayerPrefs.GetInt(SystemSetStaticData.QualityPrefs, 1) == 1;
        if (elems != null)
        {
            elems.ToList().ForEach(x => { if (x.effect != null) { x.effect.gameObject.SetActive(ishigh); } if (x.mesh != null) { x.mesh.gameObject.SetActive(ishigh); } });
        }
    }

    private void SetRenderQ(GameObject obj, WeaponSkinType type, UIWidget widget)
    {
        // Only UI skins with a widget get a ParticleScalerRenderQ. An existing one is reused, so
        // repeated calls do not stack components.
        if (widget != null && type == WeaponSkinType.UI)
        {
            ParticleScalerRenderQ scaler = obj.gameObject.GetComponent<ParticleScalerRenderQ>();
            if (scaler == null)
            {
                scaler = obj.gameObject.AddComponent<ParticleScalerRenderQ>();
            }
            scaler.widget = widget;
        }
    }

    public override void SyncBones()
    {
        // Picks the target the same way as AddEventListener. With no target, nothing is reparented
        // and GetOtherEffect is not called.
        BasicController target = null;
        if(CombatViewerManager.Instance.ViewType == ViewerType.First)
        {
            target = CombatViewerManager.Instance.targert;
        }
        else 
        {
            target = CombatTool.first;
        }
        if (target == null)
        {
            return;
        }

        MonoBehaviour mb = target.notify.broadcastFun<MonoBehaviour>((UInt16)NotifyID.Get_PlayerModel);
        CombatSkin player = mb as CombatSkin;
        Dictionary<string, Transform> dic = SkinTool.personDic;
        if (dic != null)
        {
            bool ishigh = PlayerPrefs.GetInt(SystemSetStaticData.QualityPrefs, 1) == 1;
            int j = elems.Length;
            for (int i = 0; i < j; i++)
            {
                // An Elem whose dummy name is a key moves its root under that transform. It gets
                // back the local rotation and position saved by FetchEffect, so it sits on the new
                // parent as it sat under its dummy. Unmatched Elems stay where they are.
                if (dic.ContainsKey(elems[i].dummy.name))
                {
                    elems[i].root.parent = dic[elems[i].dummy.name];
                    elems[i].root.localEulerAngles = elems[i].euler;
                    elems[i].root.localPosition = elems[i].position;

                    if(elems[i].effect != null)
                    {
                        elems[i].effect.gameObject.SetActive(ishigh);
                    }
                    if(elems[i].mesh != null)
                    {
                        elems[i].mesh.gameObject.SetActive(ishigh);
                    }
                }
            }
        }
        // Subclasses run after the reparenting, so the roots they look up are already placed.
        GetOtherEffect();

        // The shared static dictionary is emptied after one use, so a second SyncBones before it
        // is refilled reparents nothing.
        dic.Clear();
    }

    protected virtual void GetOtherEffect()
    {
    }

    /// <summary>
    /// To show, the effect is deactivated and then reactivated, so an already active effect goes
    /// through its enable again instead of keeping its current state. With low quality or isActive
    /// false it is hidden, and a null effect is ignored.
    /// </summary>
    protected void ShowEffect(GameObject Effect, bool isActive)
    {
        if (Effect != null)
        {
            bool ishigh = PlayerPrefs.GetInt(SystemSetStaticData.QualityPrefs, 1) == 1;
            if (isActive && ishigh)
            {
                Effect.SetActive(false);
                Effect.SetActive(true);
            }
            else { Effect.SetActive(false); }
        }
    }

    /// <summary>
    /// For each key, every Elem whose key equals it exactly is passed to the callback with param. A
    /// key listed twice calls the callback twice on the same Elem, and a null callback does
    /// nothing. FetchEffect fills keys only for first-person skins.
    /// </summary>
    protected void SetParticlesParameter<T>(string[] keys, T param, Callback<Elem, T> onCallback)
    {
        int j = keys.Length;
        for (int i = 0; i < j; i++)
        {
            int k = elems.Length;
            for (int l = 0; l < k; l++)
            {
                if (elems[l].key.Equals(keys[i]) && onCallback != null)
                {
                    onCallback(elems[l], param);
                }
            }
        }
    }

    /// <summary>
    /// Unlike ShowEffect, an element that is already active is left as is rather than toggled.
    /// Showing needs both flag and high quality, and the quality is read separately for the
    /// particle and mesh parts.
    /// </summary>
    protected void SetActiveElem(Elem elem, bool flag)
    {
        if (elem.effect != null)
        {
            bool ishigh = PlayerPrefs.GetInt(SystemSetStaticData.QualityPrefs, 1) == 1;
            if (flag && ishigh)
            {
                elem.effect.gameObject.SetActive(true);
            }
            else
            {
                elem.effect.gameObject.SetActive(false);
            }
        }
        if(elem.mesh != null)
        {
            bool ishigh = PlayerPrefs.GetInt(SystemSetStaticData.QualityPrefs, 1) == 1;
            if (flag && ishigh)
            {
                elem.mesh.gameObject.SetActive(true);
            }
            else
            {
                elem.mesh.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Null or empty elems are skipped, which covers OnEnable running before FetchEffect.
    /// </summary>
    protected void SetActiveAll(bool isActive)
    {
        if (elems != null && elems.Length > 0)
        {
            int j = elems.Length;
            for (int i = 0; i < j; i++)
            {
                SetActiveElem(elems[i], isActive);
            }
        }
    }

    /// <summary>
    /// Only the particle part is tinted; a mesh-only Elem is unchanged.
    /// </summary>
    protected void SetStartColors(Elem elem, Color color)
    {
        if (elem.effect != null)
        {
            elem.effect.startColor = color;
        }
    }

    protected void FetchEffect()
    {
        // Only active particle systems and mesh renderers are found. Particle systems on this
        // object itself count, while a mesh renderer on this object is dropped below.
        ParticleSystem[] particleSystems = transform.GetComponentsInChildren<ParticleSystem>();
        Renderer[] renders = transform.GetComponentsInChildren<MeshRenderer>();
        List<Renderer> list1 = new List<Renderer>();
        foreach (Renderer r in renders)
        {
            if (r.transform == transform)
            {
                continue;
            }
            list1.Add(r);
        }
        Renderer[] meshRenderers = list1.ToArray();

        // Particle systems come first, then meshes: 3 particle systems and 2 meshes give 5 Elems,
        // with the meshes at indices 3 and 4.
        elems = new Elem[particleSystems.Length + meshRenderers.Length];
        for (int i = 0; i < particleSystems.Length; i++)
        {
            elems[i] = new Elem();
            // Only first-person skins get key, dummy and root, which SyncBones and
            // SetParticlesParameter rely on. The saved local position and angles are what
            // SyncBones restores after reparenting.
            if(_type == WeaponSkinType.First)
            {
                elems[i].key = particleSystems[i].name;
                elems[i].dummy = GetDummy(particleSystems[i].transform);
                elems[i].root = GetParent(elems[i].dummy, particleSystems[i].transform);
                elems[i].position = elems[i].root.localPosition;
                elems[i].euler = elems[i].root.localEulerAngles;
            }
            elems[i].effect = particleSystems[i];
        }
        for (int i = 0; i < meshRenderers.Length; i++)
        {
            int num = particleSystems.Length + i;
            elems[num] = new Elem();
            if(_type == WeaponSkinType.First)
            {
                elems[num].key = meshRenderers[i].name;
                elems[num].dummy = GetDummy(meshRenderers[i].transform);
                elems[num].root = GetParent(elems[num].dummy, meshRenderers[i].transform);
                elems[num].position = elems[num].root.localPosition;
                elems[num].euler = elems[num].root.localEulerAngles;
            }
            elems[num].mesh = meshRenderers[i];
        }
    }

    /// <summary>
    /// Walks up from t's parent to the nearest ancestor whose name begins with "Dummy"; t itself is
    /// not checked. Returns null at the top of the hierarchy if there is none.
    /// </summary>
    protected Transform GetDummy(Transform t)
    {
        if (t == null || t.parent == null)
        {
            return null;
        }

        if (t.parent.name.IndexOf("Dummy") == 0)
        {
            return t.parent;
        }

        return GetDummy(t.parent);
    }

    /// <summary>
    /// Returns the ancestor of t, or t itself, that sits directly under root; with Dummy001/A/B/P,
    /// GetParent(Dummy001, P) returns A. Returns null if root is not above t.
    /// </summary>
    protected Transform GetParent(Transform root, Transform t)
    {
        if (t == null || t.parent == null)
        {
            return null;
        }

        if (t.parent == root)
        {
            return t;
        }

        return GetParent(root, t.parent);
    }
}
