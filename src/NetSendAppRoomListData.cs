/*
 * Requests room list data with opcode 9251, sending the local player id and the start index
 * vStartIndex, then logs the request.
 */
using CS.Net;
using UnityEngine;

public class NetSendAppRoomListData  
{
	public NetSendAppRoomListData( int vStartIndex)
	{
		NetBitStream pkg = new NetBitStream();
		pkg.BeginWrite(9251);		
        pkg.WriteInt(GameProData.Inst().player.me.playerID);
        pkg.WriteInt(vStartIndex);
        pkg.EncodeHeader();
        PhotonTool.clinet.Send(pkg);
        Debug.Log("11，\t客户端申请房间列表信息");
	}
}
