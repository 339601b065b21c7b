/// <summary>
/// Ids and constants read through FightNetEvent.*.
/// </summary>
public enum FightNetEvent
{
    ChatMsg = 36,
}
