/*
 * Reads the player id, the joining player's id and a 32-length name, and only logs the name.
 */
using CS.Net;

public class NetReceiveSomeoneIntoRoom
{
    public NetReceiveSomeoneIntoRoom(NetPacket packet)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(packet);

        int playerId = _NetBitStream.ReadInt();
        int targetPlayerId = _NetBitStream.ReadInt();
        string targetPlayerName = _NetBitStream.ReadFixLengthString(32);

        UnityEngine.Debug.Log(targetPlayerName + "   进入了房间");
    }
}
