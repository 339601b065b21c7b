/// <summary>
/// Ids read through CombatMsg.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class CombatMsg
{
    public const int GET_LOOK = 28300;
    public const int PHYSIC_COLLIDER = 28301;
}
