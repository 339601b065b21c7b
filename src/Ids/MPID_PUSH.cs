/// <summary>
/// Ids read through MPID_PUSH.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MPID_PUSH
{
    MPID_GUNGROUPREFRESH = 34100,
    MPID_BUYARMORONSHOP = 34101,
}
