/// <summary>
/// Ids and constants read through FightRayLayer.*.
/// </summary>
public class FightRayLayer
{
    public const int TeamA = FightLayer.LAYER_TEAM_A;
    public const int TeamB = FightLayer.LAYER_TEAM_B;
    public const int Uav = FightLayer.LAYER_UAV;
    public const int Cover = 8;
}
