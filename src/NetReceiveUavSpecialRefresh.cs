/*
 * The wrapper reads the message id and the player id. MsgUavSpecialRefresh then reads the error
 * id, the drone server id, the skill index and the new id, and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveUavSpecialRefresh
{
    public NetReceiveUavSpecialRefresh(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);

        int playerId = bs.ReadInt();

        MsgUavSpecialRefresh msgBase = new MsgUavSpecialRefresh(bs, msgid);

    }
}


public class MsgUavSpecialRefresh : MsgBase
{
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
    /// Reads the four ints in wire order, so the stream must hold them in the same order as the
    /// fields.
    /// </summary>
    public MsgUavSpecialRefresh(NetBitStream bs, ushort msgid) : base(msgid)
    {
        errorId = bs.ReadInt();
        serverId = bs.ReadInt();
        index = bs.ReadInt();        
        newId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
