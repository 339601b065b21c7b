// The project's object pool: Instantiate through it, give back with Destroygo, and what was given back is handed out again.
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Prefabs are loaded from Resources at "Prefabs/" + type (lower case) + "/" + name, e.g.
/// Prefabs/effect/smoke_hit. Objects given back are deactivated and kept per prefab until asked for again.
/// </summary>
public class Pool
{
    /// <summary>
    /// Kind of pooled prefab; the name in lower case is the folder under Prefabs/.
    /// Values stay below 100: FightSyncController reads 100 and up as secondary weapons.
    /// </summary>
    public enum PrefabType
    {
        None = 0,
        NULL,
        BULLET,
        EFFECT,
        MUZZLE,
        EXPLOSIVES,
        MISSILE,
        HOODLE,
        GRENADE,
        MODEL,
        DRAGON,
        HUD,
    }

    private static Pool _inst;

    public static Pool Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new Pool();
            }
            return _inst;
        }
    }

    private Transform _root;
    private Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();
    private Dictionary<string, Stack<GameObject>> _free = new Dictionary<string, Stack<GameObject>>();
    private Dictionary<GameObject, string> _keys = new Dictionary<GameObject, string>();

    private Transform Root
    {
        get
        {
            if (_root == null)
            {
                _root = new GameObject("Pool").transform;
            }
            return _root;
        }
    }

    public static string GetPath(PrefabType type, string name)
    {
        return "Prefabs/" + type.ToString().ToLower() + "/" + name;
    }

    public GameObject Instantiatego(PrefabType type, string name, Vector3 pos, Quaternion rot)
    {
        return Instantiatego(type, name, pos, rot, null);
    }

    /// <summary>
    /// Hands out a given-back object of this prefab, or instantiates a new one. Null when the prefab is not found.
    /// With a parent, pos and rot are local to it.
    /// </summary>
    public GameObject Instantiatego(PrefabType type, string name, Vector3 pos, Quaternion rot, Transform parent)
    {
        string key = GetPath(type, name);
        GameObject go = null;
        Stack<GameObject> free;
        if (_free.TryGetValue(key, out free))
        {
            while (free.Count > 0 && go == null)
            {
                go = free.Pop();
            }
        }
        if (go == null)
        {
            GameObject prefab;
            if (!_prefabs.TryGetValue(key, out prefab) || prefab == null)
            {
                prefab = Resources.Load(key) as GameObject;
                if (prefab == null)
                {
                    Debug.LogWarning("Pool: no prefab " + key);
                    return null;
                }
                _prefabs[key] = prefab;
            }
            go = Object.Instantiate(prefab, pos, rot) as GameObject;
            go.name = name;
            _keys[go] = key;
        }
        if (parent != null)
        {
            go.transform.parent = parent;
            go.transform.localPosition = pos;
            go.transform.localRotation = rot;
        }
        else
        {
            go.transform.parent = null;
            go.transform.position = pos;
            go.transform.rotation = rot;
        }
        go.SetActive(true);
        return go;
    }

    public void Destroygo(GameObject go)
    {
        Destroygo(go, null);
    }

    /// <summary>
    /// Gives the object back: it is deactivated and kept under the parent (or the pool's root) for the next
    /// Instantiatego of its prefab. An object the pool did not make is destroyed.
    /// </summary>
    public void Destroygo(GameObject go, Transform parent)
    {
        if (go == null)
        {
            return;
        }
        string key;
        if (!_keys.TryGetValue(go, out key))
        {
            Object.Destroy(go);
            return;
        }
        Stack<GameObject> free;
        if (!_free.TryGetValue(key, out free))
        {
            free = new Stack<GameObject>();
            _free[key] = free;
        }
        if (free.Contains(go))
        {
            return;
        }
        go.SetActive(false);
        go.transform.parent = parent != null ? parent : Root;
        free.Push(go);
    }
}
