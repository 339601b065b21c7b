/*
 * Sends opcode 11011 holding only MatchType. Unlike most senders here, it writes no player ID.
 */
using System.IO;
using CS.Net;
using UnityEngine;

public class NetSendPlayerQualifyingFightInfo
{
	public NetSendPlayerQualifyingFightInfo(int MatchType)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(11011);
		netBitStream.WriteInt(MatchType);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
