/// <summary>
/// Ids read through GColors_C2S.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum GColors_C2S
{
    GVIP_INFO_RET = 33700,
}
