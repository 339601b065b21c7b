/*
 * Three UI adaptation enums: the item kind to adapt, the dimension (full, height, width or their
 * inverses) and the anchor scale mode (self, world or inverse world). The first two default to
 * NONE.
 */
namespace UIAdaption
{
    public enum AdaptionItem
    {
        NONE,
        ScrollView,
        Sprite,
        Transform,
        UITexture,
        UIWidget,
        ScrollViewContainer,
    }

    public enum AdaptionType
    {
        NONE,
        Full,
        Height,
        Width,
        
        InverseFull,
        InverseHeight,
        InverseWidth
    }

    public enum AnchorScale
    {
        Self,
        World,
        InverseWorld,
    }
}
