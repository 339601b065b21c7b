/*
 * Reads the invite-player reply (user id, result code and invited player id) and passes only the
 * result code to the room error tip handler.
 */
using CS.Net;

/// <summary>
/// 邀请进入小队返回
/// </summary>
public class NetReceiveGVGInvitePlayer
{
    public NetReceiveGVGInvitePlayer(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int userId = bs.ReadInt();
        int iResult = bs.ReadInt();
        int reference = bs.ReadInt();//受邀玩家id
        RoomEventNotify.OnRoomErrorTip(iResult);
    }
}
