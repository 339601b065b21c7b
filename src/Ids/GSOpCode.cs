/// <summary>
/// Ids and constants read through GSOpCode.*.
/// </summary>
public class GSOpCode
{
    public const int TRBPacking = 35;
}
