/// <summary>
/// Ids and constants read through FightRayLayer.*.
/// </summary>
public class FightRayLayer
{
    public const int TeamA = 17;
    public const int TeamB = 18;
    public const int Uav = 16;
    public const int Cover = 8;
}
