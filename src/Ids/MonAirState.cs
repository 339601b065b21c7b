/// <summary>
/// Ids read through MonAirState.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class MonAirState
{
    public const int NotInAir = 0;
}
