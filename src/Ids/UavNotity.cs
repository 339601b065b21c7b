/// <summary>
/// Ids read through UavNotity.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class UavNotity
{
    public const int UavChasing = 29500;
}
