/// <summary>
/// Ids read through LocalEventDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum LocalEventDefine
{
    Le_UavUsedSkill = 21900,
    Le_ToYungaiAndchi = 21901,
    Le_GetServer = 21902,
    Le_GetBasicController_Model = 21903,
    Le_GetOwner = 21904,
}
