/// <summary>
/// Ids read through MPID_GUNGROUP.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum MPID_GUNGROUP
{
    MPID_GUNGROUPCHANGESUCCESS = 34000,
}
