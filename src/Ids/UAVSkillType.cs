/// <summary>
/// Ids read through UAVSkillType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum UAVSkillType
{
    UAVSkillTypeSniper = 0,
}
