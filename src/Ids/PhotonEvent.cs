/// <summary>
/// Ids and constants read through PhotonEvent.*; ENDROUND is the room's game-over event (PhotonNetR.GameOver).
/// </summary>
public class PhotonEvent
{
    public const int ENDROUND = 4;
}
