/// <summary>
/// Ids read through EventNotifyMsg.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EventNotifyMsg
{
    Event_BulletChanged = 24500,
    Event_Flash = 24501,
    Event_ClickFlash = 24502,
    Event_SetBombPoint = 24503,
}
