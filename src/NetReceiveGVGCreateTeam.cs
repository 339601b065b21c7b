/*
 * Reads a create-team reply. The team-created notice is posted only when the result is 0, while
 * the result code goes to the room error tip handler in every case.
 */
using CS.Net;
/// <summary>
/// 创建小队返回
/// </summary>
public class NetReceiveGVGCreateTeam
{
    public NetReceiveGVGCreateTeam(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int userId = bs.ReadInt();
        int iResult = bs.ReadInt();

        if (iResult == 0)
        {
            ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_GVGCREATETEAM_NOTICE);
        }
        RoomEventNotify.OnRoomErrorTip(iResult);        
    }
}
