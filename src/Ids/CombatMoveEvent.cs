/// <summary>
/// Ids read through CombatMoveEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum CombatMoveEvent
{
    Jump = 26900,
    Walking = 26901,
    Crouch = 26902,
}
