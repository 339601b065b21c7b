/// <summary>
/// Ids and constants read through LayerItem.*.
/// </summary>
public class LayerItem
{
    public const int GuideNormal = 8;
}
