/// <summary>
/// Ids read through NewProto.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum NewProto
{
    MSG_RANKLIST_UPDATE = 32500,
}
