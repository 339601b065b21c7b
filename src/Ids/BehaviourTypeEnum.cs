/// <summary>
/// Ids read through BehaviourTypeEnum.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum BehaviourTypeEnum
{
    BEFORE_AFTER_BEHAVIOUR = 0,
    CLICK_BEHAVIOUR = 1,
    TRIGGER_ACAPATCH_BEHAVIOUR = 2,
    TRIGGER_MoveAndAttackActivePath_BEHAVIOUR = 3,
}
