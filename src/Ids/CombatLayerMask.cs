/// <summary>
/// Ids and constants read through CombatLayerMask.*.
/// </summary>
public class CombatLayerMask
{
    public const int PLAYER_NOATTACK = 19;
    public const int PlAYER_SELF_A_NOATTACK = FightLayer.LAYER_TEAM_A;
    public const int PlAYER_SELF_B_NOATTACK = FightLayer.LAYER_TEAM_B;
    public const int PLAYER_MOVE = 917504;
}
