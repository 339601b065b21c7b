/// <summary>
/// Ids read through PhotonSendCode.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class PhotonSendCode
{
    public const int SetBoomState = 109;
    public const int C4PlantRemoveType = 22;
}
