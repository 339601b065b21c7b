/// <summary>
/// Ids and constants read through NotificationType.*.
/// </summary>
public enum NotificationType
{
    MultiMatch = 60,
}
