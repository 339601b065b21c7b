/// <summary>
/// Ids and constants read through BagPropType.*.
/// </summary>
public enum BagPropType
{
    Uav_Exp_Item = 0,
    Common_Picture = 1,
    Common_Materiel = 2,
    Common_WeaponRemodel = 3,
    Common_UavSkill = 4,
    Common_AdvancedMateriel = 5,
    Debris = 6,
}
