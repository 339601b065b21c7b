/// <summary>
/// Ids read through HallEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum HallEvent
{
    PICK_AND_EQUIP = 27900,
}
