/*
 * After the wrapper reads the message id and the player id, MsgUavSkillUnlock reads an error id
 * and a server id and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveUavSkillUnlock
{
    public NetReceiveUavSkillUnlock(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);

        int playerId = bs.ReadInt();

        MsgUavSkillUnlock msgBase = new MsgUavSkillUnlock(bs, msgid);

    }
}


public class MsgUavSkillUnlock : MsgBase
{
    /// <summary>
    /// 解锁成功0.材料不足，1.无人机已解锁，2.无人机没有可解锁的技能，3.数据异常
    /// </summary>
    public int errorId;
    public int serverId;

    public MsgUavSkillUnlock(NetBitStream bs, ushort msgid) : base(msgid)
    {
        errorId = bs.ReadInt();
        serverId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
