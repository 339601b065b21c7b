/// <summary>
/// Ids and constants read through CombatEven.*; LOOK_REQUEST_LOOK is the controller's LookParameter getter (ControllerEvent.CEBroad_LookParameter).
/// </summary>
public enum CombatEven
{
    LOOK_REQUEST_LOOK = 3,
}
