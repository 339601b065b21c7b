/*
 * Reads the sender id and then the target id, and removes the friend with the target id from the
 * friend list.
 */
using CS.Net;

public class NetReceiveRemoveFriendData
{
    public NetReceiveRemoveFriendData(NetPacket package)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead (package);

        int _playerId = _NetBitStream.ReadInt ();
        int _targetPlayerId = _NetBitStream.ReadInt ();

        {
            GameProData.Inst().FriendListManager.RemoveFriendFormListByID(_targetPlayerId);
        }
    }
}
