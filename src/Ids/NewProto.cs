/// <summary>
/// Ids and constants read through NewProto.*.
/// </summary>
public enum NewProto
{
    MSG_RANKLIST_UPDATE = 32500,
}
