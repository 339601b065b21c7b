/*
 * Creates an instance of the level-up effect prefab loaded from Resources and attaches it to the
 * given window at unit scale and zero offset.
 */
using UnityEngine;
using System;

public class UIUtil
{

    public void ShowLevelUp(GameObject window)
    {
        GameObject pb = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.GameObject)Resources.Load("Prefabs/Effect/LevelUp"));
        // Re-parenting keeps the world transform, so the scale and position are reset after it to
        // place the effect at the window's origin.
        pb.transform.parent = window.transform;
        pb.transform.localScale = Vector3.one;
        pb.transform.localPosition = Vector3.zero;

    }
}
