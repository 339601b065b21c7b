/// <summary>
/// Ids and constants read through ENTITY_NOTIFY.*.
/// </summary>
public enum ENTITY_NOTIFY
{
    STOP_MOVE = 22400,
    FIRE = 22401,
    AVOID_ANIM = 22402,
    DIE = 22403,
    MOVING = 22404,
}
