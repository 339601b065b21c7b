/*
 * Sends opcode 1001 with vPlatId and vszPlat, and no player ID. It logs only after Send returns.
 */
using CS.Net;
using UnityEngine;

public class NetSend_1001
{
	public NetSend_1001(int vPlatId, string vszPlat)
	{
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(1001);
		netBitStream.WriteInt(vPlatId);
		netBitStream.WriteString(vszPlat);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
		Debug.Log("NetSend Start Join >>>>");
	}
}
