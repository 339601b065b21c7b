/// <summary>
/// Ids and constants read through LocalEventDefine.*.
/// </summary>
public enum LocalEventDefine
{
    Le_UavUsedSkill = (int)Combat.Enum.InternalNet.Rpc_Fire,
    Le_ToYungaiAndchi = 21901,
    Le_GetServer = 21902,
    Le_GetBasicController_Model = 21903,
    Le_GetOwner = 21904,
}
