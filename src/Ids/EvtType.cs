/// <summary>
/// Ids and constants read through EvtType.*.
/// </summary>
public enum EvtType
{
    CombatCtrlState_ChannelingBreak = 28800,
    CombatCtrlState_DeadStatue = 28801,
    CombatCtrlState_Dead_BackFalseAsTrue = 28802,
    FindCurrentModelObj = (int)CombatEvent.SKIN_PERSON_THIRD,
    AddGodTime = (int)Combat.Enum.InternalEvent.Trig_God,
}
