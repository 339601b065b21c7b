/*
 * Parses a kick notice into an MsgRaidKicking, which holds a single int, and the receiver calls
 * Send on it.
 */
using CS.Net;
using UnityEngine;

/// <summary>组队踢人</summary>
class NetReceiveRaidKicking
{
    NetPacket pack;

    public NetReceiveRaidKicking(NetPacket pack)
    {
        this.pack = pack;

        NetBitStream recvMsg = new NetBitStream();
        recvMsg.BeginRead(pack);

        ushort recvMsgId = 0;
        recvMsg.TOID(out recvMsgId);

        // This int is discarded, so isKicking comes from the second int after the id.
        int errorCode = recvMsg.ReadInt();

        MsgRaidKicking msg = new MsgRaidKicking(recvMsg, recvMsgId);
        msg.Send();
    }
}

class MsgRaidKicking : MsgBase
{
    NetBitStream bs;
    ushort msgid;

    public int isKicking;

    public MsgRaidKicking(NetBitStream bs, ushort msgid) : base(msgid)
    {
        // The static WinCreateRoomRaid.isUseTeam is cleared before any read and whatever value
        // isKicking turns out to have.
        WinCreateRoomRaid.isUseTeam = false;
        this.bs = bs;
        this.msgid = msgid;

        this.isKicking = bs.ReadInt();
    }
}
