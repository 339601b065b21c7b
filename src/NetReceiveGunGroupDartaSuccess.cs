/*
 * Handles a successful gun group change for the player: after the message id is read,
 * MsgGunGroupDartaSuccess reads the user id, error id, gun position and the server id after
 * modification, then queues itself for MsgSender.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 枪套数据成功个人调用
/// </summary>
public class NetReceiveGunGroupDartaSuccess
{
    public NetReceiveGunGroupDartaSuccess(NetPacket packet)
    {
        NetBitStream nsRead = new NetBitStream();
        nsRead.BeginRead(packet);
        ushort msgId = 0;
        nsRead.TOID(out msgId);
        MsgGunGroupDartaSuccess gDartaSuccess = new MsgGunGroupDartaSuccess(nsRead, msgId);
    }
}
public class MsgGunGroupDartaSuccess : MsgBase
{
    public int UserId;//玩家ID
    public int ErrorId;//错误码 0正常
    public int PosId;//枪的位置
    public int ServerId;//改装后的ID
    public MsgGunGroupDartaSuccess(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        ErrorId = bs.ReadInt();
        PosId = bs.ReadInt();
        ServerId = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }

}
