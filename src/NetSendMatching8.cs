using CS.Net;
using UnityEngine;

/// <summary>
/// Random matchmaking over a comma-separated list of mode ids, opcode 6225.
/// </summary>
public class NetSendMatching8
{
	public NetSendMatching8(ushort modeId, byte isJustStart, string modeIds)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(6225);
		netBitStream.WriteInt(GameProData.Inst().player.me.playerID);
		netBitStream.WriteUShort(modeId);
		netBitStream.WriteByte(isJustStart);
		netBitStream.WriteString(modeIds);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
