/// <summary>
/// Ids read through ECmd.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ECmd
{
    Move = 19,
}
