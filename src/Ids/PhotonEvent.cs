/// <summary>
/// Ids read through PhotonEvent.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class PhotonEvent
{
    public const int ENDROUND = 0;
}
