/// <summary>
/// Ids and constants read through GameCombatEventDefine.*.
/// </summary>
public enum GameCombatEventDefine
{
    ON_ROUND_OVER = 22800,
    HUD_HERO_DROP_WPON_COMPLETE = 22801,
    HUD_PLAYER_ENTER_COMPLETE = 22802,
    UI_UPDATE_MYPLAYER_ACE_RANK = 22803,
    ON_PLAYER_INTO_OUTPOINT = 22804,
    HUD_SHOW_SPAWN_REASON = 22805,
}
