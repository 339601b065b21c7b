/*
 * Opens the packet, reads the message id through TOID, and passes the reader and the id to the
 * MsgQualifyingPersonMatchCancel constructor.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 排位匹配队伍失败，退出队伍匹配
/// </summary>
public class NetReceiveQualifyingPersonMatchCancel
{


    public NetReceiveQualifyingPersonMatchCancel(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingPersonMatchCancel tmpMsg = new MsgQualifyingPersonMatchCancel(zReader, msgid);

    }
}
