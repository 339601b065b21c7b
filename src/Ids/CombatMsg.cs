/// <summary>
/// Ids and constants read through CombatMsg.*.
/// </summary>
public class CombatMsg
{
    public const int GET_LOOK = 3;
    public const int PHYSIC_COLLIDER = (int)Combat.Enum.InternalEvent.Trig_SkinInactive;
}
