/// <summary>
/// Ids and constants read through MPID_PUSH.*.
/// </summary>
public enum MPID_PUSH
{
    MPID_GUNGROUPREFRESH = 34100,
    MPID_BUYARMORONSHOP = 7402,
}
