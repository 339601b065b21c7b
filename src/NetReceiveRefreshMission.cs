/*
 * Reads a mission refresh reply. After the message id, MsgRrefreshMission reads the user id and a
 * result code and hands itself to MsgSender.
 */
using UnityEngine;
using CS.Net;

	public class NetReceiveRefreshMission {

    public NetReceiveRefreshMission(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        ushort msgType=0;
        bs.TOID(out msgType);
        MsgRrefreshMission message = new MsgRrefreshMission(bs, msgType);
    }
}

public class MsgRrefreshMission : MsgBase
{
    public int UserId;

    public int Result;

    public MsgRrefreshMission(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
