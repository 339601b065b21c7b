/// <summary>
/// Ids read through SkillInnateType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum SkillInnateType
{
    FightBorn = 0,
}
