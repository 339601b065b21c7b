/// <summary>
/// Ids and constants read through GuideBehaviourType.*.
/// </summary>
public class GuideBehaviourType
{
    /// <summary>
    /// Plain numbers 0 to 24 in order, with no gaps or repeats, so each value from 0 through 24
    /// names exactly one entry and a value outside that range matches none.
    /// </summary>
    public const int GuideTalk = 0;
    public const int OpenOtherBtnIsShow = 1;
    public const int SetValue = 2;
    public const int SaveServerValue = 3;
    public const int PersonMessage = 4;
    public const int CostumeChange = 5;
    public const int WeaponCoverStar = 6;
    public const int EnterGuideScence = 7;
    public const int CreatePlayer = 8;
    public const int FightBtnChange = 9;
    public const int LoadingSound = 10;
    public const int OpenTipWin = 11;
    public const int OpenOtherTipWin = 12;
    public const int CloseLastWin = 13;
    /// <summary>
    /// Each value is written out rather than implied by position, so reordering these lines changes
    /// no number.
    /// </summary>
    public const int ChangeShoot = 14;
    public const int CameraReset = 15;
    public const int OpenPlayerMove = 16;
    public const int CameraChangeByPoint = 17;
    public const int OpenTriggerEffect = 18;
    public const int OpenTriggerUI = 19;
    public const int SettingPointByTask = 20;
    public const int OpenPlayerCanFire = 21;
    public const int GetToC4 = 22;
    public const int AdvancedBeginToEnd = 23;
    public const int OpenLookAtPoint = 24;
}
