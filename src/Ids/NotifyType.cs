/// <summary>
/// Ids and constants read through NotifyType.*.
/// </summary>
public enum NotifyType
{
    Skin = 26000,
    OnMatchWinOpen = 26001,
}
