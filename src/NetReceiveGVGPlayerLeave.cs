/*
 * On a player-left notice, clears the selected room and empties the GvG team's member list, then
 * posts the withdraw-result notify.
 */
using CS.Net;

/// <summary>
/// 玩家退出通知
/// </summary>
public class NetReceiveGVGPlayerLeave
{
    public NetReceiveGVGPlayerLeave(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgid = 0;
        bs.TOID(out msgid);
        int userId = bs.ReadInt();
        int TeamId = bs.ReadInt();

        GameProData.Inst().curSelectRoom = null;
        GameProData.Inst().mGvGTeamInfo.Listdata.Clear();
        ReceiveNotify.AddMessage((int)MsgId.NMSG_PP_GVGROMM_WITHDRAW_RESULT);
    }
}
