using UnityEngine;

/// <summary>
/// Loads the overlay prefab once and keeps it in a static field shared by all callers.
/// </summary>
public class SubUIManager {
    public static Object window;

    public static Object prefab;

    public static void Load() {
        if (prefab == null) {
            prefab = Resources.Load("Hud/UIFightComponent/UIFightWhosyouDaddy", typeof(GameObject));
        }
    }

    public static void Initialize(GameObject root) {
        if (prefab == null) {
            Load();
        }

        // Nothing assigns window here, so this check alone does not stop a second instance from
        // being created on later calls.
        if (window == null && prefab != null) {
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            obj.transform.parent = root.transform;
            ExpandTools.Reset(obj.transform);
        }
    }
}
