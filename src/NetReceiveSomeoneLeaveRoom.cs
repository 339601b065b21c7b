/*
 * Reads the player id and then the leaving player's id, and only logs the second one.
 */
using CS.Net;

public class NetReceiveSomeoneLeaveRoom
{
    public NetReceiveSomeoneLeaveRoom(NetPacket packet)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(packet);

        int playerId = _NetBitStream.ReadInt();
        int targetPlayerId = _NetBitStream.ReadInt();

        UnityEngine.Debug.Log("id为  " + targetPlayerId.ToString() + "  离开了房间");
    }
}
