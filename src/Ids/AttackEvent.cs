/// <summary>
/// Ids and constants read through AttackEvent.*.
/// </summary>
public enum AttackEvent
{
    HP_AttackFocus = 29300,
    HPAllHide = 29301,
}
