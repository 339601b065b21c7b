/*
 * Decodes a feature switch. After the message id, MsgTeamQualifyingOpen reads one int and queues
 * itself with MsgSender.
 */
using System;
using CS.Net;

public class NetReceiveTeamQualifyingFuncOpen 
{
    public NetReceiveTeamQualifyingFuncOpen(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);
        UInt16 MsgId;
        bs.TOID(out MsgId);
        MsgTeamQualifyingOpen data = new MsgTeamQualifyingOpen(bs, MsgId);
    }
}

public class MsgTeamQualifyingOpen : MsgBase
{
    public bool isOpen;
    public MsgTeamQualifyingOpen(NetBitStream bs, UInt16 msgid):base(msgid)
    {
        int id = bs.ReadInt();
        // Only the value 1 means open; 0, 2 or -1 all give false.
        if (id == 1)
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }
        MsgSender.Instance.AddMsg(this);
    }
} 
