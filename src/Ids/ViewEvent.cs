/// <summary>
/// Ids and constants read through ViewEvent.*.
/// </summary>
public class ViewEvent
{
    public const int ChangeCamera = (int)UIFightEvent.REFRESH_ObserverPerspectiveBy;
}
