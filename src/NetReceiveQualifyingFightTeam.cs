/*
 * Opens the packet, reads its message id with TOID, and passes the reader and the id to the
 * MsgAddMatchQualifyingData constructor.
 */
using CS.Net;
using UnityEngine;

/// <summary>
/// 收到队伍是否可以加入排位赛队伍
/// </summary>
public class NetReceiveQualifyingFightTeam
{
    public NetReceiveQualifyingFightTeam(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgAddMatchQualifyingData tmpMsg= new MsgAddMatchQualifyingData(zReader, msgid);

    }
}
