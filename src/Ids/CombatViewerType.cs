/// <summary>
/// Viewer types compared with CombatViewerManager.ViewType.
/// </summary>
public class CombatViewerType
{
    public const Combat.Enum.ViewerType FirstViewer = Combat.Enum.ViewerType.First;
}
