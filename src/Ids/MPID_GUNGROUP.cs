/// <summary>
/// Ids and constants read through MPID_GUNGROUP.*.
/// </summary>
public enum MPID_GUNGROUP
{
    MPID_GUNGROUPCHANGESUCCESS = 7304,
}
