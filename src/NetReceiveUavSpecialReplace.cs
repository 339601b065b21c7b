/*
 * The wrapper reads the message id and the player id. MsgUavSpecialReplace then reads the error
 * id, the drone server id, the skill index and the new id, and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveUavSpecialReplace
{
    public NetReceiveUavSpecialReplace(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);

        int playerId = bs.ReadInt();

        MsgUavSpecialReplace msgBase = new MsgUavSpecialReplace(bs, msgid);

    }
}


public class MsgUavSpecialReplace : MsgBase
{
    /// <summary>
    /// 解锁成功0
    /// </summary>
    public int errorId;
    /// <summary>
    /// 无人机ID
    /// </summary>
    public int serverId;
    /// <summary>
    /// 技能的index
    /// </summary>
    public int index;
    public int newId;
    /// <summary>
    /// The read order is the same as the refresh message's. All four values are plain ints, so a
    /// swap would silently put values into the wrong fields.
    /// </summary>
    public MsgUavSpecialReplace(NetBitStream bs, ushort msgid) : base(msgid)
    {
        errorId = bs.ReadInt();
        serverId = bs.ReadInt();
        index = bs.ReadInt();
        newId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
