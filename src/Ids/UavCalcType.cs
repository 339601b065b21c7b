/// <summary>
/// Ids and constants read through UavCalcType.*.
/// </summary>
public enum UavCalcType
{
    Automaton_MoveZ_Speed = 0,
    Uav_Hurt_Reduce = 1,
}
