/// <summary>
/// Ids and constants read through HallEvent.*.
/// </summary>
public enum HallEvent
{
    PICK_AND_EQUIP = 27900,
}
