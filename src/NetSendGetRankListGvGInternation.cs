using CS.Net;
using UnityEngine;

/// <summary>
/// International team-battle rank list, opcode 3463; the reply comes as 17120.
/// </summary>
public class NetSendGetRankListGvGInternation
{
	public NetSendGetRankListGvGInternation()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(3463);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
