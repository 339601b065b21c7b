/// <summary>
/// Ids read through FightRayLayer.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class FightRayLayer
{
    public const int TeamA = 17;
    public const int TeamB = 18;
    public const int Uav = 16;
    public const int Cover = 8;
}
