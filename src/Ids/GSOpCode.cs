/// <summary>
/// Ids read through GSOpCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class GSOpCode
{
    public const int TRBPacking = 35;
}
