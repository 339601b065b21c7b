/// <summary>
/// Ids and constants read through EvtType.*.
/// </summary>
public enum EvtType
{
    CombatCtrlState_ChannelingBreak = 28800,
    CombatCtrlState_DeadStatue = (int)Combat.Enum.InternalEvent.CTRL_Die,
    CombatCtrlState_Dead_BackFalseAsTrue = (int)Combat.Enum.InternalEvent.Trig_SkinInactive,
    FindCurrentModelObj = CombatEvent.SKIN_PERSON_THIRD,
    AddGodTime = (int)Combat.Enum.InternalEvent.Trig_God,
}
