/// <summary>
/// Ids read through LayerItem.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class LayerItem
{
    public const int GuideNormal = 8;
}
