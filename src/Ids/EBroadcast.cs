/// <summary>
/// Ids and constants read through EBroadcast.*.
/// </summary>
public enum EBroadcast
{
    OPENWINRAIDALL = EventDefineing.OpenResultWindowFromServer,
}
