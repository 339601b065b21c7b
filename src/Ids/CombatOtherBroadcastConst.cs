/// <summary>
/// Ids read through CombatOtherBroadcastConst.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class CombatOtherBroadcastConst
{
    public const int SceneLoadObject = 27400;
    public const int FormOrBallAni = 27401;
}
