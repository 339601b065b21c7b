/*
 * Draws two test buttons. One joins a Photon lobby and schedules a room create-or-join; the other
 * spawns a networked "FPSRole" object. QualifyingBeginJoinGame fills the shared room data and
 * starts a timer that later calls QualifyingJoinGame. That call creates the room when isRoomMaster
 * is 1, joins it otherwise, and does neither if already in a room.
 */
using UnityEngine;
using System.Threading;
using ExitGames.Client.Photon;

public class FightLoading : MonoBehaviour
{

    private Timer qualifyingTime;
    private QualifyingRoomData qualifyingData;
    public string levelName = "fight";
    void Awake()
    {
    }

    private void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width * 0.5f - 50, 10, 100, 50), "fight Model"))
        {
            TypedLobby t = new TypedLobby("chanel 1", LobbyType.Default);
            PhotonNetwork.JoinLobby(t);
            QualifyingBeginJoinGame(100, 4, "fight", 1, 10000);
        }
        if (GUI.Button(new Rect(Screen.width * 0.5f - 170, 10, 100, 50), "Create Role"))
        {
            PhotonNetwork.Instantiate("FPSRole", Vector3.zero, Quaternion.identity, 0);
        }
    }

    public void QualifyingBeginJoinGame(int roomID, int maxPlayerCount, string mapName, int isRoomMaster, int roundTime)
    {
        if (qualifyingData == null)
        {
            qualifyingData = new QualifyingRoomData();
        }
        qualifyingData.roomID = roomID;
        // The byte cast keeps only the low 8 bits, so 300 would become 44.
        qualifyingData.maxPlayers = (byte)maxPlayerCount;
        qualifyingData.mapName = mapName;
        qualifyingData.isRoomMaster = isRoomMaster;
        qualifyingData.roundDuration = roundTime;
        PhotonNetwork.playerName = "testtest";
        PlayerPrefs.SetString("PlayerName", "testtest");
        if (qualifyingTime == null)
        {
            // A 3000 ms due time with period 0 fires once. The timer is made only once, so later
            // calls update the data but do not reschedule.
            qualifyingTime = new System.Threading.Timer(new TimerCallback(QualifyingJoinGame), null, 3000, 0);
        }
    }

    /// <summary>
    /// Called by System.Threading.Timer on a thread-pool thread, not on Unity's main thread.
    /// </summary>
    public void QualifyingJoinGame(object obj)
    {
        if (qualifyingData == null)
        {
            return;
        }

        if (!PhotonNetwork.inRoom)
        {
            if (qualifyingData.isRoomMaster == 1)
            {
                PhotonTool.CreateRoom(qualifyingData, qualifyingData.roomID);
            }
            else
            {
                PhotonTool.JoinRoom(qualifyingData, qualifyingData.roomID);
            }
        }
    }
}
