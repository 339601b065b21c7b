/// <summary>
/// Ids and constants read through CbtEvent.*.
/// </summary>
public enum CbtEvent
{
    ON_DAMAGE = (int)Combat.Enum.InternalEvent.Trig_Damage,
}
