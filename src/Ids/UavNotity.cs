/// <summary>
/// Ids and constants read through UavNotity.*.
/// </summary>
public class UavNotity
{
    public const int UavChasing = 29500;
}
