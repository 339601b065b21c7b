/*
 * Sends message 14001 as four ints, of which only the third, the ES server id, comes from data;
 * the other three are 0.
 */
using CS.Net;
using UnityEngine;

public class NetSendGetESportsMatchInfos
{
	public NetSendGetESportsMatchInfos()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(14001);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(0);
		netBitStream.WriteInt(GameProData.Inst().DataManagerES.serverId);
		netBitStream.WriteInt(0);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
