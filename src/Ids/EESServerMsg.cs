/// <summary>
/// Ids and constants read through EESServerMsg.*; the lobby server's events take codes the room's events (PhotonNetR) leave
/// unused (7 to 11, 18, 22, 26, 41, 43): ESP_GAMEOVER 26, then ESS_SC_SHOWINFO 41.
/// </summary>
public enum EESServerMsg
{
    ESS_SC_SHOWINFO = 41,
}
