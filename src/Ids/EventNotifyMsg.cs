/// <summary>
/// Ids and constants read through EventNotifyMsg.*.
/// </summary>
public enum EventNotifyMsg
{
    Event_BulletChanged = 24500,
    Event_Flash = 24501,
    Event_ClickFlash = 24502,
    Event_SetBombPoint = 24503,
}
