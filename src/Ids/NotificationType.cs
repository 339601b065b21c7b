/// <summary>
/// Ids read through NotificationType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum NotificationType
{
    MultiMatch = 34800,
}
