/// <summary>
/// Ids and constants read through NTDefine.*.
/// </summary>
public class NTDefine
{
    /// <summary>
    /// Die equals ModelEvent.DieSocket. UAVDoDamage equals NotifyTypes.UavDamage and
    /// NotifyID.DAMAGE_MSG. The only plain numbers here are 26601 and 26604 to 26607.
    /// </summary>
    public const int Die = (int)Combat.Enum.InternalEvent.CTRL_Die;
    public const int AddAndSelectWpon = 26601;
    public const int UAVDoDamage = (int)Combat.Enum.InternalEvent.Trig_UAVDamage;
    public const int DoDamage = Combat.CustomActionConst.GunFireHit;
    /// <summary>
    /// SelectWeapon (26604) is also the value of ModelEvent.EQUIP_CHANGE_FORM, so changing it
    /// changes that id too.
    /// </summary>
    public const int SelectWeapon = 26604;
    public const int OnFall = 26605;
    public const int addCrossHair = 26606;
    public const int TriggerBornSkill = 26607;
    public const int InitUAV = (int)Combat.Enum.InternalEvent.GetSkillData;
    public const int SkillTriggerLogic = (int)Combat.Enum.InternalEvent.GetSkillAction;
    public const int SelectWeapon_Common = (int)Combat.Enum.InternalNet.Rpc_SelectWpon;
    public const int Rpc_Pickup = (int)Combat.Enum.InternalNet.Rpc_PickupWpon;
    public const int Rpc_ThrowWpon = (int)Combat.Enum.InternalNet.Rpc_ThrowWpon;
    public const int Rpc_DoDamage = (int)Combat.Enum.InternalNet.Rpc_DoDamage;
}
