/// <summary>
/// Ids and constants read through EventNotifyKey.*.
/// </summary>
public class EventNotifyKey
{
    /// <summary>
    /// A plain run from 25300 to 25314, one number per entry, with none taken from another table.
    /// The three HP entries (PlayerBecomeHPChange, OnHPChange, ModelUpdateHp) are three separate
    /// ids.
    /// </summary>
    public const int enterBattleSceneFb = 25300;
    public const int enterBattleSceneStart = 25301;
    public const int ShowMonMap = 25302;
    public const int SelfBecomeBio = 25303;
    public const int BecomeBio = 25304;
    public const int SelfInfTypeChange = 25305;
    public const int PlayerBecomeHPChange = 25306;
    public const int SelfInfoChange = 25307;
    public const int OnHPChange = 25308;
    public const int ChangeMonsterSpeedShow = 25309;
    public const int ModelUpdateHp = 25310;
    public const int OnTOXICStat2 = 25311;
    public const int IsWin = 25312;
    public const int OnClearHitMessage = 25313;
    public const int RefreshMapSupply = 25314;
}
