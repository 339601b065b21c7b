/*
 * Parses a create-raid-team reply into an MsgCreateRaidTeam holding a result and a raid id, and
 * queues it on MsgSender.
 */
using CS.Net;

/// <summary>创建僵尸战组队</summary>
public class NetReceiveCreateRaidTeam
{
    NetPacket pack;

    public NetReceiveCreateRaidTeam(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        // This int is read and discarded, so the message's result field comes from the int after
        // it, and its raidid from the one after that.
        int errorCode = recvMsg.ReadInt();

        MsgCreateRaidTeam msg = new MsgCreateRaidTeam(recvMsg, recvMsgId);
    }
}

public class MsgCreateRaidTeam : MsgBase
{
    public int result;
    public int raidid;

    public MsgCreateRaidTeam(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        result = bs.ReadInt();
        raidid = bs.ReadInt();

        MsgSender.Instance.AddMsg(this);
    }
}
