/*
 * Decodes a team chat line. MsgReceiveQualifyingChatTeam reads the sender id, then a full member
 * record, then the length-prefixed text, and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

/// <summary>
///队员点击对话 对话信息
/// </summary>
public class NetReceiveQualifyingChatTeam {
    public NetReceiveQualifyingChatTeam(NetPacket package) {
        NetBitStream zReader = new NetBitStream();
        zReader.BeginRead(package);
        ushort msgid = 0;
        zReader.TOID(out msgid);

        MsgReceiveQualifyingChatTeam tmpMsg = new MsgReceiveQualifyingChatTeam(zReader, msgid);

    }
}

public class MsgReceiveQualifyingChatTeam : MsgBase
{
    
    public int UserId;  //玩家id
    public QualifyMemberData MemberData;  //玩家消息
    public ushort ChatByte; //聊天消息字节数
    public string ChatMsg;   //聊天消息

    public MsgReceiveQualifyingChatTeam(NetBitStream bs, ushort msgid) : base(msgid)
    {
        MemberData = new QualifyMemberData();
        UserId = bs.ReadInt();
        MemberData.Parse(bs);
        // ChatByte is the length read just before the text, and it sets how much
        // ReadFixLengthString consumes. The resulting string goes through
        // GameStaticData.GetNormalName before it is stored.
        ChatByte = bs.ReadUShort();
        ChatMsg =GameStaticData.GetNormalName( bs.ReadFixLengthString(ChatByte));
        
        MsgSender.Instance.AddMsg(this);
    }
}
