// The project's battle effect manager: places pooled effects at a point or on an object, after a delay, and takes them away.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Effects come from Pool (PrefabType.EFFECT). A delayed effect exists at once but stays inactive until its delay
/// is over. autoEnd: the effect ends by itself (after DefaultLife seconds unless its prefab times itself);
/// otherwise it stays until RemoveEff / RemoveEffFromGobj.
/// </summary>
public class EffectManagerForBattle : MonoBehaviour
{
    /// <summary>
    /// Lifetime in seconds that Activate gives an auto-ending effect when it has no mode, or when
    /// its EffLifeTimer has no positive LifeTime of its own.
    /// </summary>
    public const float DefaultLife = 3f;

    private static EffectManagerForBattle _instance;

    /// <summary>
    /// The first read creates a host GameObject; Awake sets _instance as well, and the assignment
    /// here points at the same component.
    /// </summary>
    public static EffectManagerForBattle _Instane
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("EffectManagerForBattle").AddComponent<EffectManagerForBattle>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// One delayed effect: time counts down in Update, and autoEnd and mode are kept until Activate
    /// runs.
    /// </summary>
    private class Pending
    {
        public GameObject gobj;
        public float time;
        public bool autoEnd;
        public ProjectModeBase mode;
    }

    /// <summary>
    /// Entries leave this list in two ways: Update drops them when their time runs out, and
    /// RemoveEff drops those for its object.
    /// </summary>
    private List<Pending> _pending = new List<Pending>();

    void Awake()
    {
        _instance = this;
    }

    void OnDestroy()
    {
        // A second manager that is being destroyed must not clear the reference to the live one.
        if (_instance == this)
        {
            _instance = null;
        }
    }

    public GameObject AddEffToPosDelay(string effName, Vector3 pos, Vector3 forward, bool autoEnd, float delay = 0f)
    {
        // A zero forward vector has no look direction, so the rotation falls back to identity.
        Quaternion rot = forward != Vector3.zero ? Quaternion.LookRotation(forward) : Quaternion.identity;
        GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, effName, pos, rot);
        if (go == null)
        {
            return null;
        }
        Begin(go, autoEnd, delay, null);
        return go;
    }

    public GameObject AddEffToGobjDelay(string effName, GameObject parent, Vector3 localPos, Vector3 localEuler, bool autoEnd, float delay = 0f)
    {
        if (parent == null)
        {
            return null;
        }
        // localPos and localEuler go to the pool together with the parent's transform.
        GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, effName, localPos, Quaternion.Euler(localEuler), parent.transform);
        if (go == null)
        {
            return null;
        }
        Begin(go, autoEnd, delay, null);
        return go;
    }

    /// <summary>
    /// A projectile: the effect gets a ProjectCtrl running the mode of data.type, started when the delay is over.
    /// </summary>
    public GameObject AddProjectEffDelay(string effName, Vector3 pos, Vector3 forward, bool autoEnd, float delay, ProjectData data, string effOnDead)
    {
        Quaternion rot = forward != Vector3.zero ? Quaternion.LookRotation(forward) : Quaternion.identity;
        GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, effName, pos, rot);
        if (go == null)
        {
            return null;
        }
        Begin(go, autoEnd, delay, ProjectCtrl.CreateMode(data, effOnDead));
        return go;
    }

    public void RemoveEff(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        // This drops a still-waiting entry so that Update cannot reactivate an effect that was
        // already removed.
        _pending.RemoveAll(p => p.gobj == go);
        ProjectCtrl ctrl = go.GetComponent<ProjectCtrl>();
        if (ctrl != null)
        {
            // Clearing the mode keeps the projectile logic from running on during the kill.
            ctrl.mode = null;
        }
        EffLifeTimer life = go.GetComponent<EffLifeTimer>();
        if (life != null)
        {
            // With onEnd cleared, the timer's end callback does not fire on a manual removal. The
            // effect then ends through KillAtOnce and never reaches Destroygo.
            life.onEnd = null;
            life.KillAtOnce();
            return;
        }
        Pool.Inst.Destroygo(go);
    }

    /// <summary>
    /// Removes the effects of that name placed on the object (its children of that name).
    /// </summary>
    public void RemoveEffFromGobj(string effName, GameObject parent)
    {
        if (parent == null || string.IsNullOrEmpty(effName))
        {
            return;
        }
        // Matches are gathered first so that removals do not run while the child list is being
        // walked by index.
        List<GameObject> found = new List<GameObject>();
        Transform tf = parent.transform;
        for (int i = 0; i < tf.childCount; i++)
        {
            Transform child = tf.GetChild(i);
            if (child.name == effName)
            {
                found.Add(child.gameObject);
            }
        }
        for (int i = 0; i < found.Count; i++)
        {
            RemoveEff(found[i]);
        }
    }

    /// <summary>
    /// The smoke puff where a bullet hits a wall.
    /// </summary>
    public void ShowGunHitSmoke(int playerId, Vector3 pos, Quaternion rot)
    {
        GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "smoke_hit", pos, rot);
        if (go != null)
        {
            Begin(go, true, 0f, null);
        }
    }

    private void Begin(GameObject go, bool autoEnd, float delay, ProjectModeBase mode)
    {
        // A delay of zero or less activates at once. Otherwise the object is hidden and queued
        // until the delay is over.
        if (delay > 0f)
        {
            go.SetActive(false);
            Pending p = new Pending();
            p.gobj = go;
            p.time = delay;
            p.autoEnd = autoEnd;
            p.mode = mode;
            _pending.Add(p);
            return;
        }
        Activate(go, autoEnd, mode);
    }

    private void Activate(GameObject go, bool autoEnd, ProjectModeBase mode)
    {
        go.SetActive(true);
        if (mode != null)
        {
            ProjectCtrl ctrl = go.GetComponent<ProjectCtrl>();
            if (ctrl == null)
            {
                ctrl = go.AddComponent<ProjectCtrl>();
            }
            ctrl.Init(mode);
        }
        // When an EffectAutoHide is present, the prefab times itself, so no EffLifeTimer is added.
        if (autoEnd && go.GetComponent<EffectAutoHide>() == null)
        {
            EffLifeTimer life = go.GetComponent<EffLifeTimer>();
            if (life == null)
            {
                life = go.AddComponent<EffLifeTimer>();
            }
            // A projectile whose timer already has a positive LifeTime keeps it. Every other case
            // gets DefaultLife; for example, with mode null and LifeTime 5 the effect still lives
            // 3 seconds.
            if (mode == null || life.LifeTime <= 0f)
            {
                life.StartLife(DefaultLife, true);
            }
        }
    }

    void Update()
    {
        // The loop walks backward so that RemoveAt does not shift entries that are still to be
        // checked.
        for (int i = _pending.Count - 1; i >= 0; i--)
        {
            Pending p = _pending[i];
            p.time -= Time.deltaTime;
            if (p.time <= 0f)
            {
                _pending.RemoveAt(i);
                // If the object was destroyed while waiting, the entry is dropped without
                // activation.
                if (p.gobj != null)
                {
                    Activate(p.gobj, p.autoEnd, p.mode);
                }
            }
        }
    }
}
