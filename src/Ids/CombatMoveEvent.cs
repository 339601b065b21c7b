/// <summary>
/// Ids and constants read through CombatMoveEvent.*.
/// </summary>
public enum CombatMoveEvent
{
    Jump = ECombatFunc.Jump,
    Walking = ECombatFunc.Silent,
    Crouch = ECombatFunc.Crouch,
}
