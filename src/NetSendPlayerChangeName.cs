/*
 * Sends opcode 7013 holding only the new name, with no player ID.
 */
using System;
using CS.Net;
using UnityEngine;

public class NetSendPlayerChangeName
{
	public NetSendPlayerChangeName(string strName)
	{
		// Newlines are stripped first, so "Al\nex" becomes "Alex". A null name throws here.
		strName = strName.Replace("\n", string.Empty);
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(7013);
		netBitStream.WriteFixLengthString(strName, 32);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
