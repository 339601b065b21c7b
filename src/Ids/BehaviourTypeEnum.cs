/// <summary>
/// Ids and constants read through BehaviourTypeEnum.*.
/// </summary>
public enum BehaviourTypeEnum
{
    BEFORE_AFTER_BEHAVIOUR = 0,
    CLICK_BEHAVIOUR = 1,
    TRIGGER_ACAPATCH_BEHAVIOUR = 2,
    TRIGGER_MoveAndAttackActivePath_BEHAVIOUR = 3,
}
