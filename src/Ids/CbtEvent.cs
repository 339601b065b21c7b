/// <summary>
/// Ids and constants read through CbtEvent.*.
/// </summary>
public enum CbtEvent
{
    ON_DAMAGE = 200,
}
