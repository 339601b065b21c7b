/*
 * Sends opcode 7029 whose only field is the ping value; no player id is written.
 */
using CS.Net;
using UnityEngine;

public class NetSendHeartBeatCallbackServer
{
	/// <summary>
	/// 客户端响应心跳包，
	/// </summary>
	public NetSendHeartBeatCallbackServer(int ping)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7029);	
		pkg.WriteInt(ping);
		pkg.EncodeHeader();
		PhotonTool.clinet.Send(pkg);
	}

}
