/// <summary>
/// Ids and constants read through EventNotifyType.*.
/// </summary>
public class EventNotifyType
{
    /// <summary>
    /// Plain numbers run from 20500 to 20510. ReceiveFlashLight alone takes its value from
    /// UIFightEvent.FlashBang. RefreshFightRunData (20504) is reused as NotifyID.FT_SKADA_BTN_INIT.
    /// </summary>
    public const int ExpAddUIACE = 20500;
    public const int ChangeActionSkin = 20501;
    public const int ShowOnKill = 20502;
    public const int ShowFly = 20503;
    public const int RefreshFightRunData = 20504;
    public const int ActiveControlerState = 20505;
    public const int GunSpecialCDChanged = 20506;
    public const int FocusRefreshRoom = 20507;
    public const int ReceiveFlashLight = (int)UIFightEvent.FlashBang;
    public const int ReceiveResetFlashShader = 20509;
    public const int ResetFlash = 20510;
}
