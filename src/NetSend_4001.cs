using CS.Net;
using UnityEngine;

/// <summary>
/// No BeginWrite call here, so no opcode is set before the header is encoded.
/// </summary>
public class NetSend_4001
{
	public NetSend_4001(int vPlatId, string vszPlat)
	{
		Debug.Log(">>>>>>>>>>>>vPlatId = " + vPlatId + "   vszPlat =  " + vszPlat);
		NetBitStream netBitStream = new NetBitStream();
		netBitStream.WriteInt(vPlatId);
		netBitStream.WriteString(vszPlat);
		netBitStream.EncodeHeader();
		PhotonTool.clinet.Send(netBitStream, 0);
	}
}
