/// <summary>
/// Ids read through EESPlayerMsg.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EESPlayerMsg
{
    ESP_GAMEOVER = 26,
}
