/// <summary>
/// Ids read through SkillTriggerType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum SkillTriggerType
{
    Innate = 0,
}
