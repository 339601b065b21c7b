/// <summary>
/// Ids and constants read through NotifyTypes.*.
/// </summary>
public class NotifyTypes
{
    /// <summary>
    /// GetCombatPlayer is 2, the same as EventNotifyID.GetCombatPlayer. UavDamage shares
    /// Trig_UAVDamage with NTDefine.UAVDoDamage. The plain ids run 25803 to 25808.
    /// </summary>
    public const int UavPlayAnim = EventHold.Anima_Skill;
    public const int CustomEvent = (int)Combat.Enum.InternalNet.Rpc_Fire;
    public const int GetCombatPlayer = 2;
    public const int SkinController = 25803;
    public const int GetCtrlSkin = 25804;
    public const int SkinPlayAudio = 25805;
    public const int UavDamage = (int)Combat.Enum.InternalEvent.Trig_UAVDamage;
    public const int GetPosition = 25807;
    public const int GetNextTarget = 25808;
}
