/*
 * Constructing NetSendQualifyingTeamCreate sends message 12101 with player.me's id, Req.IconId and
 * Req.TeamName as a fixed 32-length string. Only IconId and TeamName are read from
 * ReqQualifyingTeamCreate.
 */
using CS.Net;

public class NetSendQualifyingTeamCreate
{
    public NetSendQualifyingTeamCreate(ReqQualifyingTeamCreate Req)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite(12101);
        bs.WriteInt(GameProData.Inst().player.me.playerID);
        bs.WriteInt(Req.IconId);
        bs.WriteFixLengthString(Req.TeamName, 32);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs);
    }
}

public class ReqQualifyingTeamCreate
{
    public int UserId;
    public int IconId;
    public string TeamName ;
    public ReqQualifyingTeamCreate(){}

}
