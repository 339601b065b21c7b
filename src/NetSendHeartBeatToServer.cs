/*
 * Sends opcode 7021 with ping as its only field.
 */
using CS.Net;

public class NetSendHeartBeatToServer
{
	/// <summary>
	/// 向服务器发送心跳包。
	/// </summary> 
	public NetSendHeartBeatToServer(int ping)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(7021);	
		pkg.WriteInt(ping);		
		pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
	}
}
