/// <summary>
/// Ids and constants read through EventDefineing.*.
/// </summary>
public class EventDefineing
{
    /// <summary>
    /// OpenResultWindowFromServer (69), SelfReborn (63) and SelfDie (26102) are read by
    /// ENotifyEvent, EventConst and EventID, so each number is shared across those classes.
    /// </summary>
    public const int OpenResultWindowFromServer = 69;
    public const int SelfReborn = 63;
    public const int SelfDie = 26102;
    public const int ChangeToObserver = 26103;
    public const int RefreshShootCrosshair = 26104;
    public const int EnableMojingBtn = 26105;
    /// <summary>
    /// Chains through EventID.FightUICustomStatus to UIFightEvent.MSG_Customediting.
    /// </summary>
    public const int CustomUIEditing = EventID.FightUICustomStatus;
    public const int StartPing = 26107;
}
