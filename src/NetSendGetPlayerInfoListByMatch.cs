/*
 * Sends message 14069 with a 0 user-id slot, the player's id, the esports server id, matchId and a
 * trailing 0, encoding the header only after every field is written.
 */
using UnityEngine;

public class NetSendGetPlayerInfoListByMatch {
    //获取电竞选手信息列表
	public NetSendGetPlayerInfoListByMatch(int matchId) 
	{
		CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
		bs.BeginWrite(14069);
		bs.WriteInt(0);//userId for client //客户端无用，服务器使用
        bs.WriteInt(GameProData.Inst().player.me.playerID);
		bs.WriteInt(GameProData.Inst().DataManagerES.serverId);
		bs.WriteInt(matchId);
 		bs.WriteInt(0);
 		bs.EncodeHeader();
		PhotonTool.clinet.Send( bs, 0);
	}
 
 
}
