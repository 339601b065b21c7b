/*
 * Holds one edge reference for UIAdaption. FetchPosition converts the root's world position into
 * the target's parent space and picks a scale from the shared UIAdaption.Scale, and callers
 * multiply delta by that scale to get the inset from this edge.
 */
using UnityEngine;


namespace UIAdaption
{
    /// <summary>
    /// Anchor follows the referenced root transform, measured in the parent space of the target.
    /// 
    /// </summary>
    [System.Serializable]
    public class Anchor
    {
        public Transform root;

        public AnchorScale space;

        public int delta;

        [System.NonSerialized]
        public Vector3 position;
        [System.NonSerialized]
        public float scale;

        /// <summary>
        /// Fetchs the position.
        /// </summary>
        /// <param name="parent">Parent.</param>
        public void FetchPosition(Transform parent)
        {
            // If root is unset, position keeps its previous value, but the scale is still
            // refreshed.
            if (root != null)
            {
                if (parent != null)
                {
                    position = parent.InverseTransformPoint(root.position);
                }
                else
                {
                    position = root.position;
                }
            }

            // World uses Scale directly, InverseWorld uses its reciprocal (0.845 gives about
            // 1.18), and any other space uses 1.
            if (space == AnchorScale.World)
            {
                scale = UIAdaption.Scale;
            }
            else if (space == AnchorScale.InverseWorld)
            {
                scale = 1 / UIAdaption.Scale;
            }
            else
            {
                scale = 1;
            }
        }

        public override string ToString()
        {
            return string.Format("[Anchor root={0},delta={1},position={2},scale={3}]", root, delta, position, scale);
        }
    }

}
