/// <summary>
/// Event name constants for fight notifications.
/// </summary>
public class FightEvent
{
    /// <summary>
    /// 战场通知 
    /// </summary>
    public const string ROLE = "Role";
    /// <summary>
    /// Photon event the lobby server sends (after ESP_GAMEOVER 26 and ESS_SC_SHOWINFO 27) when the fight map is to be loaded.
    /// </summary>
    public const byte PLAYER_CHBEFCRABOX = 28;
}
