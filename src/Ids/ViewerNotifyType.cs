/// <summary>
/// Ids and constants read through ViewerNotifyType.*.
/// </summary>
public enum ViewerNotifyType
{
    GetPlayerLook = 27200,
    ObserverChangeViewType = 27201,
}
