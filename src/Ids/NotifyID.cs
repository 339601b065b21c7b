/// <summary>
/// Ids and constants read through NotifyID.*.
/// </summary>
public enum NotifyID
{
    /// <summary>
    /// FT_SKADA_BTN_INIT is EventNotifyType.RefreshFightRunData, so it is 20504. DAMAGE_MSG shares
    /// Trig_UAVDamage with NTDefine.UAVDoDamage. The remaining members run 20600 to 20615.
    /// </summary>
    ANIMATION_SELECT_MODEL = 20600,
    DAMAGE_MSG = (int)Combat.Enum.InternalEvent.Trig_UAVDamage,
    FT_SKADA_BTN_INIT = EventNotifyType.RefreshFightRunData,
    ON_TARGETING_SYSTEM_CHANGE = 20603,
    UPDATE_CUSTOMUI = 20604,
    Player_Fire = 20605,
    Player_Fire2 = 20606,
    Player_Show = 20607,
    Player_Form = 20608,
    Player_Miaozhun = 20609,
    Player_Reload = 20610,
    Player_TakeIn = 20611,
    Player_ModeApply = 20612,
    Get_FirstModel = 20613,
    Get_PlayerModel = 20614,
    Switch_Model = 20615,
}
