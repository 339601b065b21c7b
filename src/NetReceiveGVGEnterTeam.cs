/*
 * Reads an enter-team reply and shows a tip for its result code. When the result is nonzero, it
 * also constructs a team-list request.
 */
using CS.Net;

/// <summary>
/// 进入小队返回
/// </summary>
public class NetReceiveGVGEnterTeam
{
    public NetReceiveGVGEnterTeam(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int userId = bs.ReadInt();
        int iResult = bs.ReadInt();
        int reference = bs.ReadInt();//TeamId
        RoomEventNotify.OnRoomErrorTip(iResult);
        if (iResult != 0)
        {
            // Only the constructor runs, and the instance is not kept.
            NetSendGVGTeamList msg = new NetSendGVGTeamList();
        }       
    }
}
