/// <summary>
/// Ids and constants read through CombatMoveEvent.*.
/// </summary>
public enum CombatMoveEvent
{
    Jump = 26900,
    Walking = 26901,
    Crouch = 26902,
}
