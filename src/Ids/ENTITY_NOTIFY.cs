/// <summary>
/// Ids read through ENTITY_NOTIFY.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ENTITY_NOTIFY
{
    STOP_MOVE = 22400,
    FIRE = 22401,
    AVOID_ANIM = 22402,
    DIE = 22403,
    MOVING = 22404,
}
