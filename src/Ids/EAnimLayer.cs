/// <summary>
/// Ids read through EAnimLayer.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EAnimLayer
{
    Upper = 0,
    Navigation = 1,
    LowerLeg = 2,
}
