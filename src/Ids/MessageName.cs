/// <summary>
/// Ids and constants read through MessageName.*.
/// </summary>
public enum MessageName
{
    GetActivityDailyMsg = 26200,
}
