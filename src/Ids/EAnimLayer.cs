/// <summary>
/// Ids and constants read through EAnimLayer.*.
/// </summary>
public enum EAnimLayer
{
    Upper = 0,
    Navigation = 1,
    LowerLeg = 2,
}
