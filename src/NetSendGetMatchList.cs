/*
 * Writes message 14161 with a 0 user-id slot, the player's id and the esports server id, then
 * encodes the header and sends it.
 */
using UnityEngine;

public class NetSendGetMatchList 
{
   
    public NetSendGetMatchList() 
	{
		CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
		bs.BeginWrite(14161);
		bs.WriteInt(0);//userId for client //客户端无用，服务器使用
		bs.WriteInt(GameProData.Inst().player.me.playerID);
		bs.WriteInt(GameProData.Inst().DataManagerES.serverId);
		
		bs.EncodeHeader();
		PhotonTool.clinet.Send( bs, 0);
	}
}
