/// <summary>
/// Ids and constants read through PropType.*.
/// </summary>
public enum PropType
{
    ExpItem_U14 = 0,
    Picture_U16 = 1,
    MakeMaterial_U17 = 2,
    RemodelMaterial_U18 = 3,
    SkillMaterial_U19 = 4,
    PROP_FIGHT = 5,
}
