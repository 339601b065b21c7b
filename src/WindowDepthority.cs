/// <summary>
/// Lowest panel depths of the window layers, for GameUtility.SetTargetMinPanel.
/// </summary>
public enum WindowDepthority
{
    /// <summary>
    /// Panels opened over a window's map-level layers start here.
    /// </summary>
    WinMapMin = 100,
}
