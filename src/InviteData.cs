/// <summary>
/// Holds one invite's room, map, mode, inviter and channel fields; it has no behaviour.
/// </summary>
public class InviteData
{
    public int time;
    public int isPvp;
    public string joinRoomName;
    public int friendId;
    public int roomId;
    public string mapName;
    public string gameMode;
    public int inviteId;
    public string inviteName;
    public string channelName;

    public InviteData()
    {

    }
}
