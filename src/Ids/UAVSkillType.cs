/// <summary>
/// Ids and constants read through UAVSkillType.*.
/// </summary>
public enum UAVSkillType
{
    UAVSkillTypeSniper = 0,
}
