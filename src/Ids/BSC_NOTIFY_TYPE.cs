/// <summary>
/// Ids and constants read through BSC_NOTIFY_TYPE.*.
/// </summary>
public enum BSC_NOTIFY_TYPE
{
    SKIN = (int)Combat.Enum.InternalEvent.GetPersonSkin,
}
