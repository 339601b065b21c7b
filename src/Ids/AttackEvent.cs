/// <summary>
/// Ids read through AttackEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum AttackEvent
{
    HP_AttackFocus = 29300,
    HPAllHide = 29301,
}
