/*
 * Reads the player id and then the target player id from the packet.
 */
using CS.Net;

public class NetReceiveRemoveFriendApplyData
{
    public NetReceiveRemoveFriendApplyData(NetPacket package)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead (package);

        int _playerId = _NetBitStream.ReadInt ();
        int _targetPlayerId = _NetBitStream.ReadInt ();
    }
}
