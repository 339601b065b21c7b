/// <summary>
/// Ids and constants read through UAVSkillDamageType.*.
/// </summary>
public enum UAVSkillDamageType
{
    Sniper = 0,
}
