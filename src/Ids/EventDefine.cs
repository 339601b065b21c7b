/// <summary>
/// Ids read through EventDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EventDefine
{
    upFightData = 28600,
    upFightRound = 28601,
    onFootballStart = 28602,
    WALKTYPE_SET = 28603,
    InitPlayerForFallDownManager = 28604,
    VIEW_OPEN = 28605,
    WPON_UI_CLEAR = 28606,
    GameObjectIsSelf = 28607,
}
