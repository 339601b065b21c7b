/*
 * Decodes both line-ups for an upcoming qualifying match. MsgQualifyingMatchInfo parses five
 * member records into LeftMembers, then five more into RightMembers, and queues itself with
 * MsgSender.
 */
using CS.Net;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 接受 开局准备匹配队伍信息
/// </summary>
public class NetReceiveQualifyingMatchInfo{

    public NetReceiveQualifyingMatchInfo(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgQualifyingMatchInfo tmpMsg = new MsgQualifyingMatchInfo(zReader, msgid);

    }
}

public class MsgQualifyingMatchInfo : MsgBase
{
    public List<QualifyMemberData> LeftMembers = new List<QualifyMemberData>();
    public List<QualifyMemberData> RightMembers = new List<QualifyMemberData>();

    public MsgQualifyingMatchInfo(NetBitStream bs, ushort msgid) : base(msgid)
    {
        for (int i = 0; i < 5; ++i)
        {
            QualifyMemberData tmpMember = new QualifyMemberData();
            tmpMember.Parse(bs);
            LeftMembers.Add(tmpMember);
        }

        // This loop continues from where the first one stopped, so the left side is always the
        // first five records in the stream. Ten records are read in all.
        for (int i = 0; i < 5; ++i)
        {
            QualifyMemberData tmpMember = new QualifyMemberData();
            tmpMember.Parse(bs);
            RightMembers.Add(tmpMember);
        }
        MsgSender.Instance.AddMsg(this);
    }
}
