/// <summary>
/// Ids read through UavCalcType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum UavCalcType
{
    Automaton_MoveZ_Speed = 0,
    Uav_Hurt_Reduce = 1,
}
