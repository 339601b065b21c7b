/*
 * Refuses a team invitation, writing the local player id, the team id and the invite id in that
 * order.
 */
using CS.Net;

public class NetSendQualifyingRefuseInvite
{
    #region 构造函数

    public NetSendQualifyingRefuseInvite(int qualifyingTeamId, int inviteId)
	{
	    NetBitStream netStream = new NetBitStream();
	    netStream.BeginWrite((int)MsgID.C_S_REFUSE_QTEAM);

        netStream.WriteInt(GameProData.Inst().player.me.playerID);
		netStream.WriteInt(qualifyingTeamId);
        netStream.WriteInt(inviteId);
	    netStream.EncodeHeader();
	    PhotonTool.clinet.Send(netStream, 0);
	}

	#endregion
}
