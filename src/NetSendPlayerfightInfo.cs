/*
 * Sends opcode 11003 with an empty body: BeginWrite is followed directly by EncodeHeader.
 */
using CS.Net;
using UnityEngine;

public class NetSendPlayerfightInfo
{
	public NetSendPlayerfightInfo()
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(11003);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
