/// <summary>
/// Ids read through UAVSkillDamageType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum UAVSkillDamageType
{
    Sniper = 0,
}
