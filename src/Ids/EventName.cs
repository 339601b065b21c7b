/// <summary>
/// Ids and constants read through EventName.*.
/// </summary>
public class EventName
{
    public const int onRecvFlashEvent = (int)UIFightEvent.FlashBang;
}
