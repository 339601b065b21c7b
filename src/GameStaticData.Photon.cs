using ExitGames.Client.Photon;

/// <summary>
/// The Photon side of GameStaticData: the lobby to join and the player and room properties.
/// </summary>
public partial class GameStaticData
{
    public static TypedLobby typedLobby;

    public static void InitPlayerCustom(string customName, object initValue)
    {
        Hashtable initHt = new Hashtable();
        initHt[customName] = initValue;
        InitPlayerCustom(initHt);
    }

    public static void InitPlayerCustom(Hashtable hashtable)
    {
        if (PhotonNetwork.player != null)
        {
            PhotonNetwork.player.SetCustomProperties(hashtable);
        }
    }

    public static void InitRoomCustom(string customName, object initValue)
    {
        if (PhotonNetwork.room != null)
        {
            Hashtable initHt = new Hashtable();
            initHt[customName] = initValue;
            PhotonNetwork.room.SetCustomProperties(initHt);
        }
    }
}
