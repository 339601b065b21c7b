/// <summary>
/// Ids and constants read through PhotonCallMsg.*.
/// </summary>
public enum PhotonCallMsg
{
    BKO_REQUEST_OUTMAP = 24,
}
