using CS.Net;
using UnityEngine;

/// <summary>
/// BeginWrite sets opcode 4001 before the header is encoded.
/// </summary>
public class NetSend_4001
{
	public NetSend_4001(int vPlatId, string vszPlat)
	{
		Debug.Log(">>>>>>>>>>>>vPlatId = " + vPlatId + "   vszPlat =  " + vszPlat);
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.BeginWrite(4001);
		netBitStream.WriteInt(vPlatId);
		netBitStream.WriteString(vszPlat);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
