/*
 * Sends the notice that a single challenge mission is complete. A stream begun with 7571 takes the
 * local player's id and the mission id. EncodeHeader runs after the body writes, and the stream is
 * then sent through PhotonTool.clinet.
 */
using CS.Net;
using UnityEngine;


/// <summary>
/// 挑战单个任务完成
/// </summary>
public class NetSendSingleMissionComplete
{

    public NetSendSingleMissionComplete(int missionId) {
        NetBitStream zBitStream = new NetBitStream();
        zBitStream.BeginWrite(7571);
        zBitStream.WriteInt(GameProData.Inst().player.me.playerID);
        zBitStream.WriteInt(missionId);
        zBitStream.EncodeHeader();
        PhotonTool.clinet.Send(zBitStream, 0);
    }



}
