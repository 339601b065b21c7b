/// <summary>
/// Ids read through EvtType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EvtType
{
    CombatCtrlState_ChannelingBreak = 28800,
    CombatCtrlState_DeadStatue = 28801,
    CombatCtrlState_Dead_BackFalseAsTrue = 28802,
    FindCurrentModelObj = 28803,
    AddGodTime = 28804,
}
