/// <summary>
/// Ids read through WindowDepthority.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum WindowDepthority
{
    WinMapMin = 0,
}
