/// <summary>
/// Ids and constants read through WindowDepthority.*.
/// </summary>
public enum WindowDepthority
{
    WinMapMin = 0,
}
