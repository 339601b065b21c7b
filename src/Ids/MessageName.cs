/// <summary>
/// Ids read through MessageName.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MessageName
{
    GetActivityDailyMsg = 26200,
}
