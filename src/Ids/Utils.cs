namespace Utils
{
    /// <summary>
    /// Layer numbers: team A players are on layer 17, team B on 18 and the own role on 19.
    /// </summary>
    public class MaskDef
    {
        public const int TeamALayer = FightLayer.LAYER_TEAM_A;
        public const int TeamBLayer = FightLayer.LAYER_TEAM_B;
        public const int MyRoleLayer = 19;
    }
}
