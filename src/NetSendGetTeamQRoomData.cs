/*
 * Constructing it sends message 12325, whose only payload is player.me's id.
 */
using CS.Net;

public class NetSendGetTeamQRoomData
{
    public NetSendGetTeamQRoomData()
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12325);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
} 
