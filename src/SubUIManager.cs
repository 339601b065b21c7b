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

        // window keeps the created instance, so later calls do not create a second one.
        if (window == null && prefab != null) {
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            window = obj;
            obj.transform.parent = root.transform;
            ExpandTools.Reset(obj.transform);
        }
    }
}
