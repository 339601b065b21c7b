using CS.Net;
using UnityEngine;

/// <summary>
/// Raid team advert: team id and text, opcode 7715.
/// </summary>
public class NetSendRaidPropaganda
{
	public NetSendRaidPropaganda(int teamId, string content)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7715);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteInt(teamId);
		netBitStream.WriteString(content);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
