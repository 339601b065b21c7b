/// <summary>
/// Ids read through EventCodes.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EventCodes
{
    Battle = 16,
}
