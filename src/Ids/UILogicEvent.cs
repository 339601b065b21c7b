/// <summary>
/// Ids and constants read through UILogicEvent.*.
/// </summary>
public class UILogicEvent
{
    /// <summary>
    /// Plain numbers run from 24400 to 24421 and skip 24417. FightPlayerInfoShow takes
    /// UIFightEvent.REFRESH_ObserverPerspectiveBy, so it carries the same id as
    /// EventKeyS.VIEWER_CHANGE.
    /// </summary>
    public const int FightTimerShow = 24400;
    public const int ResSupplyStart = 24401;
    public const int LevelInfShow = 24402;
    public const int FightPlayerDataRefresh = 24403;
    public const int UseSpSupply = 24404;
    public const int FightInfoClean = 24405;
    public const int DgFctrInIncVal = 24406;
    public const int FightPlayerDieWaitShow = 24407;
    public const int StartInfPassivitySkill = 24408;
    public const int InfLvEffectTitleAppear = 24409;
    public const int InfLvEffectShow = 24410;
    public const int FightPlayerRefresh = 24411;
    public const int SpellComboAdd = 24412;
    public const int FightInfoRefresh = 24413;
    public const int SpellAddShow = 24414;
    public const int IConBoardShow = 24415;
    public const int FightPlayerInit = 24416;
    public const int FightPlayerInfoShow = (int)UIFightEvent.REFRESH_ObserverPerspectiveBy;
    /// <summary>
    /// The four UpdateOcc entries take the consecutive numbers 24418 to 24421.
    /// </summary>
    public const int UpdateOccTeam = 24418;
    public const int UpdateOccPrg = 24419;
    public const int UpdateOccPointTeam = 24420;
    public const int UpdateOccActTeam = 24421;
}
