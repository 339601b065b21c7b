/// <summary>
/// Ids and constants read through PhotonEvent.*.
/// </summary>
public class PhotonEvent
{
    public const int ENDROUND = 0;
}
