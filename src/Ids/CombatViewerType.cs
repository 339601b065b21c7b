/// <summary>
/// Ids read through CombatViewerType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class CombatViewerType
{
    public const int FirstViewer = 0;
}
