/*
 * Builds outgoing qualifying-team requests. Each constructor opens a NetBitStream with its own
 * message id and writes the local player's id from GameProData first. It then appends its
 * arguments, calls EncodeHeader after the last write, and sends the stream through
 * PhotonTool.clinet. Creating an object is therefore the whole request, and the instance keeps no
 * state.
 */
using UnityEngine;
using CS.Net;

//创建小队
public class NetSendQualifyingTeamName
{
    public NetSendQualifyingTeamName(string TeamName)
    {
        NetBitStream outMsg = new NetBitStream();
        outMsg.BeginWrite(12113);
        outMsg.WriteInt(GameProData.Inst().player.me.playerID);
        // The team name is written at fixed length 32, the same layout the search request uses.
        outMsg.WriteFixLengthString(TeamName, 32);
        outMsg.EncodeHeader();
        PhotonTool.clinet.Send(outMsg);
    }
}

//退出小队
public class NetSendQualifyingTeamQuit
{
    public NetSendQualifyingTeamQuit()
    {
        NetBitStream outMsg = new NetBitStream();
        outMsg.BeginWrite(12107);
        // The only body field is the local player's id.
        outMsg.WriteInt(GameProData.Inst().player.me.playerID);
        outMsg.EncodeHeader();
        PhotonTool.clinet.Send(outMsg);
    }
}

//踢出小队
public class NetSendQualifyingTeamkick
{
    public NetSendQualifyingTeamkick(int KickPlayerId)
    {
        NetBitStream outMsg = new NetBitStream();
        outMsg.BeginWrite(12109);
        outMsg.WriteInt(GameProData.Inst().player.me.playerID);
        // The sender's id goes before the id of the player being kicked, so the order of these two
        // ints decides which id fills which role.
        outMsg.WriteInt(KickPlayerId);
        outMsg.EncodeHeader();
        PhotonTool.clinet.Send(outMsg);
    }
}

//推荐小队
public class NetSendRecommendQTeam
{
    public NetSendRecommendQTeam()
    {
        NetBitStream outMsg = new NetBitStream();
        outMsg.BeginWrite(12125);
        outMsg.WriteInt(GameProData.Inst().player.me.playerID);
        outMsg.EncodeHeader();
        PhotonTool.clinet.Send(outMsg);
    }
}

//搜索小队
public class NetSendSearchQualifyingTeam
{
    public NetSendSearchQualifyingTeam(string TeamName)
    {
        NetBitStream outMsg = new NetBitStream();
        outMsg.BeginWrite(12123);
        outMsg.WriteInt(GameProData.Inst().player.me.playerID);
        // Written the same way as the name in the create request, as a fixed-length field of 32.
        outMsg.WriteFixLengthString(TeamName, 32);
        outMsg.EncodeHeader();
        PhotonTool.clinet.Send(outMsg);
    }
}

//赛季查询信息
public class NetSendTeamQSeasonInfo
{
    public NetSendTeamQSeasonInfo(int seasonId)
    {
        NetBitStream outMsg = new NetBitStream();
        outMsg.BeginWrite(12323);
        outMsg.WriteInt(GameProData.Inst().player.me.playerID);
        // The season id follows the player id.
        outMsg.WriteInt(seasonId);
        outMsg.EncodeHeader();
        PhotonTool.clinet.Send(outMsg);
    }
}
