/// <summary>
/// Ids read through StandEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class StandEvent
{
    public const int ReFormStandPos = 31200;
}
