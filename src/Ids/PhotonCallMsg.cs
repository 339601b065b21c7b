/// <summary>
/// Ids read through PhotonCallMsg.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum PhotonCallMsg
{
    BKO_REQUEST_OUTMAP = 24,
}
