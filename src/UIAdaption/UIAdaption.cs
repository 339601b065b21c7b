using UnityEngine;


namespace UIAdaption
{
    public enum AdaptionItem
    {
        ScrollView,//可滚动类型//只有宽度或高度适配情况下比较适合使用
        Transform,//容器类型//仅对位移换算 没有长度缩放
        Sprite,//显示类型
        UITexture,
        NONE//不受影响的类型
    }

    public enum AdaptionType
    {
        Full,//全屏适配
        Height,//按高度适配
        Width,//按宽度缩放

		InverseFull,
		InverseWidth,
		InverseHeight,
        NONE//不设置大小
    }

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
            // If root is null, position keeps its previous value, but scale is still refreshed.
            if (root != null)
            {
                if (parent != null)
                {
                    // Converts to the target's parent space so the offsets compare directly with
                    // the item's localPosition.
                    position = parent.InverseTransformPoint(root.position);
                }
                else
                {
                    position = root.position;
                }
            }

            // World multiplies anchor offsets by the shared adaption scale and InverseWorld
            // divides by it; any other value leaves the scale at 1.
            if (space == AnchorScale.World)
            {
                scale = UIAdaption.Scale;
            }
            else if (space == AnchorScale.InverseWorld)
            {
                // UIAdaption.Scale starts at 1 and is only ever set through a clamp that caps it
                // at 1, so it never exceeds 1; it is not floored at zero.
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
