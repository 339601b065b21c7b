/// <summary>
/// Ids and constants read through EventDefine.*.
/// </summary>
public enum EventDefine
{
    upFightData = 28600,
    upFightRound = 28601,
    onFootballStart = 28602,
    WALKTYPE_SET = 28603,
    InitPlayerForFallDownManager = 28604,
    VIEW_OPEN = (int)UIFightEvent.REFRESH_ObserverPerspectiveBy,
    WPON_UI_CLEAR = 28606,
    GameObjectIsSelf = 28607,
}
