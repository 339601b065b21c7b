/*
 * Reads the sender id and then the target id, and removes the target from the block list through
 * the friend list manager.
 */
using CS.Net;

public class NetReceiveRemoveBlackData
{
    public NetReceiveRemoveBlackData(NetPacket package)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead (package);

        int _playerId = _NetBitStream.ReadInt ();
        int _targetPlayerId = _NetBitStream.ReadInt ();

        GameProData.Inst().FriendListManager.RemoveBlackFormListByID(_targetPlayerId);
    }
}
