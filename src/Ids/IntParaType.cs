/// <summary>
/// Ids and constants read through IntParaType.*.
/// </summary>
public enum IntParaType
{
    UpperState = (int)Combat.Enum.InternalEvent.CALL_AnimationEUpperState,
    LowerState = (int)Combat.Enum.InternalEvent.CALL_AnimationEWalkState,
}
