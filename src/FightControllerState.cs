/// <summary>
/// Six controller states numbered implicitly from 0 to 5 in declaration order.
/// </summary>
public enum FightControllerState
{
    ALL,
    MOVE,
    FIRE,
    LOOKAT,
    MOVE_LOOKAT,
    LOOK_FIRE
}
