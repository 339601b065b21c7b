/// <summary>
/// Ids and constants read through SkillInnateType.*.
/// </summary>
public enum SkillInnateType
{
    FightBorn = 0,
}
