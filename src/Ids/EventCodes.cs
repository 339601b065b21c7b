/// <summary>
/// Ids and constants read through EventCodes.*.
/// </summary>
public enum EventCodes
{
    Battle = 16,
}
