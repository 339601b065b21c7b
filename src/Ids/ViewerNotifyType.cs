/// <summary>
/// Ids and constants read through ViewerNotifyType.*.
/// </summary>
public enum ViewerNotifyType
{
    GetPlayerLook = 3,
    ObserverChangeViewType = 27201,
}
