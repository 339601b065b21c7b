/// <summary>
/// Writes message 14009: a 0 user-id slot, the player's id, the esports server id and matchId. It
/// encodes the header last and sends through PhotonTool.clinet.
/// </summary>
public class NetSendApplyESports {

	 
	public NetSendApplyESports(int matchId) 
	{
		CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
		bs.BeginWrite(14009);
		bs.WriteInt(0);//userId for client //客户端无用，服务器使用
        bs.WriteInt(GameProData.Inst().player.me.playerID);
		bs.WriteInt(GameProData.Inst().DataManagerES.serverId);
		bs.WriteInt(matchId);
		bs.EncodeHeader();
		PhotonTool.clinet.Send( bs, 0);
	}
 
}
