/// <summary>
/// Ids and constants read through EESPlayerMsg.*.
/// </summary>
public enum EESPlayerMsg
{
    ESP_GAMEOVER = 26,
}
