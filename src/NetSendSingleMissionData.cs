/*
 * Sends single challenge mission data. A stream begun with 7573 takes three ints in order: the
 * local player's id, the mission id and the weapon id. EncodeHeader runs after those writes, and
 * the stream is then sent through PhotonTool.clinet.
 */
using CS.Net;
using UnityEngine;


/// <summary>
/// 挑战单个任务数据
/// </summary>
public class NetSendSingleMissionData
{

    public NetSendSingleMissionData(int missionId,int wponId) {
        NetBitStream zBitStream = new NetBitStream();
        zBitStream.BeginWrite(7573);
        zBitStream.WriteInt(GameProData.Inst().player.me.playerID);
        zBitStream.WriteInt(missionId);
        zBitStream.WriteInt(wponId);
        zBitStream.EncodeHeader();
        PhotonTool.clinet.Send(zBitStream, 0);
    }



}
