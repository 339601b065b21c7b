/// <summary>
/// Ids and constants read through GColors_C2S.*.
/// </summary>
public enum GColors_C2S
{
    GVIP_INFO_RET = 33700,
}
