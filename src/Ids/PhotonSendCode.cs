/// <summary>
/// Ids and constants read through PhotonSendCode.*.
/// </summary>
public class PhotonSendCode
{
    public const int SetBoomState = 109;
    public const int C4PlantRemoveType = 22;
}
