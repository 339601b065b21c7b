/// <summary>
/// Ids and constants read through INotifyPProtoc.*.
/// </summary>
public class INotifyPProtoc
{
    public const int MSG_DYNAMIC_BULLET = EventNotifyType.RefreshFightRunData;
}
