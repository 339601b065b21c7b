/*
 * Decodes a mission unlock notice. The wrapper reads the message id, then MsgReceiveUnlockMission
 * reads user id, mission id and finish flag and queues itself on MsgSender.
 */
using UnityEngine;
using CS.Net;


//0x3202  13058 任务单子解锁 
//解锁一个在“获得条件”中的任务，唯一单子数量默认为0，随着任务不变化（消息用于解锁唯一单子任务章节，当唯一单子任务全部完成，且通关1610时，全解锁）
// 解锁配置在任务配置表（MissionPool.csv）的第五列，或者在默认配置表（DefaultKeyValue.csv）

public class NetReceiveUnlockMission
{
    public NetReceiveUnlockMission(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgId = 0;
        bs.TOID(out msgId);

        new MsgReceiveUnlockMission(bs, msgId);
    }
}

public class MsgReceiveUnlockMission : MsgBase
{
    public int UserId; // 用户编号
    public int MissionId;   // 解锁的任务ID
    public byte IsFinish;   // 是否解锁完毕
    public MsgReceiveUnlockMission(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        MissionId = bs.ReadInt();
        // The finish flag is a single byte, unlike the two int fields before it.
        IsFinish = bs.ReadByte();
        MsgSender.Instance.AddMsg(this);
    }
}
