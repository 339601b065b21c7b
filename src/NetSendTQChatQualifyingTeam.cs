/*
 * Sends a chat line as the local player id, a byte always written as 0, then the text, and encodes
 * the header last.
 */
using CS.Net;

public class NetSendTQChatQualifyingTeam
{
	#region 构造函数

	public NetSendTQChatQualifyingTeam(string vMessage)
	{
		NetBitStream netStream = new NetBitStream();
		netStream.BeginWrite((int)MsgID.C_S_QTEAM_CHAT);
		netStream.WriteInt( GameProData.Inst().player.me.playerID );
        netStream.WriteByte( 0 );
		netStream.WriteString(vMessage);
		netStream.EncodeHeader();
		PhotonTool.clinet.Send(netStream, 0);
	}

	#endregion
}
