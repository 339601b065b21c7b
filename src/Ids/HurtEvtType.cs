/// <summary>
/// Ids and constants read through HurtEvtType.*.
/// </summary>
public enum HurtEvtType
{
    Hurt = 29000,
}
