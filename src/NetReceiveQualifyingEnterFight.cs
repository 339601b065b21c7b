/*
 * Decodes the signal to enter a qualifying fight. After the message id, MsgQualifyingEnterFight
 * reads user id, photon id, mode, map and camp, then queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 接受 排位准备进去战斗
/// </summary>
public class NetReceiveQualifyingEnterFight
{
    public NetReceiveQualifyingEnterFight(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingEnterFight tmpMsg = new MsgQualifyingEnterFight(zReader,msgid);

    }
}
public class MsgQualifyingEnterFight:MsgBase {

    public int UserId; //玩家ID
    public  int PhotonId; //photonid 玩家唯一的标识
    public  int ModeId; //模式id 
    public  int MapId;  //地图Id
    public  int CampId; //排位赛阵营
    public  MsgQualifyingEnterFight(NetBitStream bs, ushort msgid):base(msgid) {
        UserId = bs.ReadInt();
        PhotonId = bs.ReadInt();
        // Field widths differ: mode and map are ushorts and camp is one byte, all widened into int
        // fields. The read order must match the packet exactly.
        ModeId = bs.ReadUShort();
        MapId = bs.ReadUShort();
        CampId = bs.ReadByte();
        MsgSender.Instance.AddMsg(this);
    }
}
