using System.Collections.Generic;
using UnityEngine;

namespace CSUI.Core
{
    /// <summary>
    /// Helpers for placing window views in the UI tree.
    /// </summary>
    public class GameUtility
    {
        /// <summary>
        /// Puts child under target, keeping its local position, rotation and scale as they were.
        /// </summary>
        public static void AddChildToTarget(Transform target, Transform child)
        {
            Vector3 position = child.localPosition;
            Quaternion rotation = child.localRotation;
            Vector3 scale = child.localScale;
            child.parent = target;
            child.localPosition = position;
            child.localRotation = rotation;
            child.localScale = scale;
        }

        /// <summary>
        /// Sets the layer of t and of everything under it.
        /// </summary>
        public static void ChangeChildLayer(Transform t, int layer)
        {
            t.gameObject.layer = layer;
            for (int i = 0; i < t.childCount; i++)
            {
                ChangeChildLayer(t.GetChild(i), layer);
            }
        }

        /// <summary>
        /// Renumbers the panels in obj, in their depth order, from minDepth up, so the lowest of
        /// them is at minDepth.
        /// </summary>
        public static void SetTargetMinPanel(GameObject obj, int minDepth = 1)
        {
            List<UIPanel> panels = new List<UIPanel>(obj.GetComponentsInChildren<UIPanel>(true));
            panels.Sort((a, b) => a.depth.CompareTo(b.depth));
            for (int i = 0; i < panels.Count; i++)
            {
                panels[i].depth = minDepth + i;
            }
        }
    }
}
