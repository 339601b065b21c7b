/// <summary>
/// Ids read through ViewerNotifyType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ViewerNotifyType
{
    GetPlayerLook = 27200,
    ObserverChangeViewType = 27201,
}
