/// <summary>
/// Ids read through EBroadcast.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum EBroadcast
{
    OPENWINRAIDALL = 34600,
}
