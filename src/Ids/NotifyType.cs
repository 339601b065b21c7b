/// <summary>
/// Ids read through NotifyType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum NotifyType
{
    Skin = 26000,
    OnMatchWinOpen = 26001,
}
